// Stand-in for the LibUsbDotNet library (not served by NuGet): the device and endpoint types that
// TorvaRo calls, written from its callers. The only device it finds is the scanner stand-in in
// ScannerStandIn.cs.
using System.Collections.Generic;
using LibUsbDotNet.Main;

namespace LibUsbDotNet
{
    /// <summary>An open USB device.</summary>
    public abstract class UsbDevice
    {
        /// <summary>Opens the first attached device the finder matches, or returns null.</summary>
        public static UsbDevice OpenUsbDevice(UsbDeviceFinder finder)
        {
            return ScannerStandIn.Open(finder);
        }

        public abstract UsbEndpointReader OpenEndpointReader(ReadEndpointID readEndpointID, int readBufferSize = 4096, EndpointType endpointType = EndpointType.Bulk);

        public abstract UsbEndpointWriter OpenEndpointWriter(WriteEndpointID writeEndpointID, EndpointType endpointType = EndpointType.Bulk);

        /// <summary>Closes the device's endpoints and the device; its control transfers fail from then on.</summary>
        public abstract bool Close();
    }

    /// <summary>The calls a device opened through the generic driver offers beside UsbDevice's.</summary>
    public interface IUsbDevice
    {
        IList<UsbEndpointBase> ActiveEndpoints { get; }

        bool SetConfiguration(byte config);

        bool ClaimInterface(int interfaceID);

        bool ResetDevice();

        bool ControlTransfer(ref UsbSetupPacket setupPacket, byte[] buffer, int bufferLength, out int lengthTransferred);

        UsbEndpointReader OpenEndpointReader(ReadEndpointID readEndpointID, int readBufferSize = 4096, EndpointType endpointType = EndpointType.Bulk);

        UsbEndpointWriter OpenEndpointWriter(WriteEndpointID writeEndpointID, EndpointType endpointType = EndpointType.Bulk);
    }

    /// <summary>One open bulk endpoint.</summary>
    public abstract class UsbEndpointBase
    {
        private volatile bool aborted;

        /// <summary>Ends the transfer in progress on this endpoint, if any.</summary>
        public bool Abort()
        {
            aborted = true;
            return true;
        }

        /// <summary>Discards what the endpoint holds; the stand-in holds nothing between transfers.</summary>
        public bool Flush()
        {
            aborted = false;
            return true;
        }

        /// <summary>Starts a transfer: an Abort before it no longer applies.</summary>
        protected void BeginTransfer()
        {
            aborted = false;
        }

        protected bool Aborted
        {
            get { return aborted; }
        }
    }

    public class UsbEndpointReader : UsbEndpointBase
    {
        private readonly ScannerStandIn device;

        internal UsbEndpointReader(ScannerStandIn aDevice)
        {
            device = aDevice;
        }

        /// <summary>Fills count bytes of buffer from offset with the scanner's next image bytes.</summary>
        public ErrorCode Read(byte[] buffer, int offset, int count, int timeout, out int transferLength)
        {
            BeginTransfer();
            transferLength = 0;
            // Copied in pieces, so that an Abort from another thread ends the read part way.
            while (transferLength < count)
            {
                if (Aborted)
                    return ErrorCode.IoCancelled;
                int piece = device.ReadImage(buffer, offset + transferLength, System.Math.Min(65536, count - transferLength));
                if (piece == 0)
                    break;
                transferLength += piece;
            }
            return ErrorCode.None;
        }
    }

    public class UsbEndpointWriter : UsbEndpointBase
    {
        private readonly ScannerStandIn device;

        internal UsbEndpointWriter(ScannerStandIn aDevice)
        {
            device = aDevice;
        }

        public ErrorCode Transfer(byte[] buffer, int offset, int length, int timeout, out int transferLength)
        {
            BeginTransfer();
            device.RestartImage();
            transferLength = length;
            return ErrorCode.None;
        }

        public ErrorCode Write(byte[] buffer, int timeout, out int transferLength)
        {
            return Transfer(buffer, 0, buffer.Length, timeout, out transferLength);
        }
    }
}

// Stand-in for the LibUsbDotNet library (not served by NuGet): the LibUsbDotNet.Main types that
// TorvaRo calls, written from its callers. See ScannerStandIn.cs for the scanner behind it.
namespace LibUsbDotNet.Main
{
    /// <summary>Selects a USB device by vendor and product id.</summary>
    public class UsbDeviceFinder
    {
        public UsbDeviceFinder(int vid, int pid)
        {
            Vid = vid;
            Pid = pid;
        }

        public int Vid { get; private set; }

        public int Pid { get; private set; }
    }

    /// <summary>The eight-byte setup stage of a control transfer.</summary>
    public struct UsbSetupPacket
    {
        public byte RequestType;
        public byte Request;
        public short Value;
        public short Index;
        public short Length;
    }

    public enum ErrorCode
    {
        None = 0,
        IoCancelled = -5
    }

    public enum ReadEndpointID : byte
    {
        Ep01 = 0x81
    }

    public enum WriteEndpointID : byte
    {
        Ep02 = 0x02
    }

    public enum EndpointType : byte
    {
        Bulk = 2
    }
}

// Stand-in for the USB root scanner (vendor 0x04A9, product 0x190F), which is not attached to
// these machines. It is attached when the environment variable SCANNER_STANDIN_IMAGE names a
// readable file of raw scan lines (each line: width red bytes, then green, then blue).
// - Register file: an OUT vendor request 4 with wValue 0x83 writes its payload {register, value};
//   an IN vendor request 4 reads the register named by the high byte of wIndex into the first
//   byte of the buffer. The data-ready registers 4 and 5 always read 1.
// - Bulk reads return the next bytes of the file, starting over at its end; every bulk write
//   (each scan begins with its table uploads) starts the file over.
// Other control requests are accepted and change nothing; after Close every control transfer fails.
using System;
using System.Collections.Generic;
using System.IO;
using LibUsbDotNet.Main;

namespace LibUsbDotNet
{
    internal class ScannerStandIn : UsbDevice, IUsbDevice
    {
        public const int VendorId = 0x04A9;
        public const int ProductId = 0x190F;
        public const string ImageVariable = "SCANNER_STANDIN_IMAGE";

        private const byte RequestTypeVendorOut = 0x40;
        private const byte RequestTypeVendorIn = 0xC0;
        private const byte RequestRegister = 4;
        private const short ValueWriteRegister = 0x83;

        private readonly string imagePath;
        private readonly byte[] registers = new byte[256];
        private readonly List<UsbEndpointBase> activeEndpoints = new List<UsbEndpointBase>();
        private long imagePosition;
        private bool closed;

        private ScannerStandIn(string aImagePath)
        {
            imagePath = aImagePath;
        }

        public static ScannerStandIn Open(UsbDeviceFinder finder)
        {
            if (finder.Vid != VendorId || finder.Pid != ProductId)
                return null;
            string path = Environment.GetEnvironmentVariable(ImageVariable);
            if (string.IsNullOrEmpty(path))
                return null;
            try
            {
                using (File.OpenRead(path)) { }
            }
            catch (Exception)
            {
                return null;
            }
            return new ScannerStandIn(path);
        }

        public IList<UsbEndpointBase> ActiveEndpoints
        {
            get { return activeEndpoints; }
        }

        /// <summary>The scanner has one configuration, number 1.</summary>
        public bool SetConfiguration(byte config)
        {
            return config == 1;
        }

        /// <summary>The scanner has one interface, number 0.</summary>
        public bool ClaimInterface(int interfaceID)
        {
            return interfaceID == 0;
        }

        /// <summary>A reset clears the registers and rewinds the image.</summary>
        public bool ResetDevice()
        {
            Array.Clear(registers, 0, registers.Length);
            imagePosition = 0;
            return true;
        }

        public bool ControlTransfer(ref UsbSetupPacket setupPacket, byte[] buffer, int bufferLength, out int lengthTransferred)
        {
            lengthTransferred = 0;
            if (closed)
                return false;
            if (setupPacket.Request == RequestRegister && setupPacket.RequestType == RequestTypeVendorOut && setupPacket.Value == ValueWriteRegister && bufferLength >= 2)
            {
                registers[buffer[0]] = buffer[1];
            }
            else if (setupPacket.Request == RequestRegister && setupPacket.RequestType == RequestTypeVendorIn && bufferLength >= 1)
            {
                int register = (setupPacket.Index >> 8) & 0xFF;
                buffer[0] = (register == 4 || register == 5) ? (byte)1 : registers[register];
            }
            lengthTransferred = bufferLength;
            return true;
        }

        public override UsbEndpointReader OpenEndpointReader(ReadEndpointID readEndpointID, int readBufferSize = 4096, EndpointType endpointType = EndpointType.Bulk)
        {
            UsbEndpointReader reader = new UsbEndpointReader(this);
            activeEndpoints.Add(reader);
            return reader;
        }

        public override UsbEndpointWriter OpenEndpointWriter(WriteEndpointID writeEndpointID, EndpointType endpointType = EndpointType.Bulk)
        {
            UsbEndpointWriter writer = new UsbEndpointWriter(this);
            activeEndpoints.Add(writer);
            return writer;
        }

        public override bool Close()
        {
            foreach (UsbEndpointBase endpoint in activeEndpoints)
                endpoint.Abort();
            activeEndpoints.Clear();
            closed = true;
            return true;
        }

        /// <summary>Copies up to count bytes of the image from the current position, wrapping at its end.</summary>
        internal int ReadImage(byte[] buffer, int offset, int count)
        {
            using (FileStream stream = File.OpenRead(imagePath))
            {
                if (stream.Length == 0)
                    return 0;
                if (imagePosition >= stream.Length)
                    imagePosition = 0;
                stream.Position = imagePosition;
                int read = stream.Read(buffer, offset, (int)Math.Min(count, stream.Length - imagePosition));
                imagePosition += read;
                return read;
            }
        }

        internal void RestartImage()
        {
            imagePosition = 0;
        }
    }
}

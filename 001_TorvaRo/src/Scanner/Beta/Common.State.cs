using System.ComponentModel;
using LibUsbDotNet;
using TorvaRo.Properties;

namespace TorvaRo.Scanner.Beta
{
    partial class Common : BaseScan
    {
        public Common()
            : base()
        {

        }

        /// <summary>
        /// Static, so all Common instances share one eight-byte command; changing it alters every
        /// sender.
        /// </summary>
        private static byte[] byteMoveForwardAndScanMaybe = new byte[8] { (byte)0x40, (byte)0x04, (byte)0x82, 0, 0, 0, (byte)0x08, (byte)0x00 };

        /// <summary>
        /// Static flags, shared process-wide rather than per scanner instance.
        /// </summary>
        public static bool GoingHome = false;

        public static bool Calibrating = false;

        /// <summary>
        /// Ends the bulk transfers in progress after a scan failed or was stopped, and drops the
        /// lines read so far, so that the ExecuteInit which follows brings the scanner home.
        /// </summary>
        public static void Abort(BackgroundWorker backgroundWorker, IUsbDevice aDevice, UsbEndpointWriter aWriter, UsbEndpointReader aReader)
        {
            if (aReader != null)
                aReader.Abort();
            if (aWriter != null)
                aWriter.Abort();
            Shared.bytesRead.Clear();
        }
    }
}

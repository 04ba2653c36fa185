using TorvaRo.My;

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
    }
}

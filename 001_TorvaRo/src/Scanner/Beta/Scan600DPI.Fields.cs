/*
 * Holds static fields shared by every Scan600DPI instance: fixed-size byte buffers, an eight-byte
 * command sequence and calibration values built with 600.
 */
using TorvaRo.Utils;

namespace TorvaRo.Scanner.Beta
{
    partial class Scan600DPI : BaseScan
    {
    
        /// <summary>
        /// Each buffer is allocated once per process and reused, so its contents persist between
        /// uses.
        /// </summary>
        private static byte[] byte15360Buffer = new byte[15360];
        private static byte[] byte14848Buffer = new byte[14848];
        private static byte[] byte256Buffer = new byte[256];
        private static byte[] byte7680Buffer = new byte[7680];
        private static byte[] byte60928Buffer = new byte[60928];
        private static byte[] byte496Buffer = new byte[496];

        private static byte[] byteMoveForwardAndScanMaybe = new byte[]
        {
            0x40, 0x04, 0x82, 0x00, 0x00, 0x00, 0x08, 0x00
        };

        /// <summary>
        /// Being public and static, these values can be read or replaced from anywhere.
        /// </summary>
        public static CalibrationValues CalVals = new CalibrationValues(600);
    }
}

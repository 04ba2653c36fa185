namespace TorvaRo.Scanner.Beta
{
    using LibUsbDotNet;
    using System.ComponentModel;

    /// <summary>
    /// Runs a scan at 100 DPI through the shared scan routine.
    /// </summary>
    internal class Scan100DPI : BaseScan
    {
        /// <summary>
        /// Calibration values are constructed for 100, matching this class's resolution.
        /// </summary>
        public static CalibrationValues CalVals = new CalibrationValues(100);

        public static void Execute(BackgroundWorker backgroundWorker, ref IUsbDevice aDevice, ref UsbEndpointWriter aWriter, ref UsbEndpointReader aReader)
        {
            Execute(Shared.getHeight(100), backgroundWorker, ref aDevice, ref aWriter, ref aReader);
        }

        public static void Execute(int aHeight, BackgroundWorker backgroundWorker, ref IUsbDevice aDevice, ref UsbEndpointWriter aWriter, ref UsbEndpointReader aReader)
        {
            ScanGeneric.Execute(100, CalVals, aHeight, backgroundWorker, ref aDevice, ref aWriter, ref aReader);
        }
    }
}

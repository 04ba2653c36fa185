/*
 * Starts a 600 DPI scan: the short overload looks up a height for that resolution, and both
 * overloads end in one call to the generic scan routine with the caller's USB handles.
 */
namespace TorvaRo.Scanner.Beta
{
    using LibUsbDotNet;
    using System.ComponentModel;

    /// <summary>
    /// Runs a scan at 600 DPI through the shared scan routine.
    /// </summary>
    internal partial class Scan600DPI : BaseScan
    {
        public static void Execute(BackgroundWorker backgroundWorker, ref IUsbDevice aDevice, ref UsbEndpointWriter aWriter, ref UsbEndpointReader aReader)
        {
            // Passing 600 here keeps the height matched to the resolution used below.
            Execute(Shared.getHeight(600), backgroundWorker, ref aDevice, ref aWriter, ref aReader);
        }

        public static void Execute(int aHeight, BackgroundWorker backgroundWorker, ref IUsbDevice aDevice, ref UsbEndpointWriter aWriter, ref UsbEndpointReader aReader)
        {
            // The handles stay ref, so ScanGeneric works on the caller's own variables.
            ScanGeneric.Execute(600, CalVals, aHeight, backgroundWorker, ref aDevice, ref aWriter, ref aReader);
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using LibUsbDotNet;

namespace TorvaRo.Scanner.Beta
{
    /// <summary>
    /// The shared scan routine of the resolutions that have no register sequence of their own (100
    /// and 600 DPI). It uploads the zero and span tables as Scan300DPI does, then polls and reads
    /// the image in chunks of whole lines and builds the bitmap. The device must already have been
    /// set up by Common.ExecuteInit.
    /// </summary>
    class ScanGeneric : BaseScan
    {
        /// <summary>
        /// Setup of the request sent before each chunk, the same as Scan300DPI's.
        /// </summary>
        private static byte[] byteMoveForwardAndScanMaybe = new byte[] { 0x40, 0x04, 0x82, 0x00, 0x00, 0x00, 0x08, 0x00 };

        /// <summary>
        /// For red, green and blue in turn: the read sent before the table, and the payload that
        /// announces the 10192-byte table, as in Scan300DPI.
        /// </summary>
        private static byte[][] tableReads = new byte[][]
        {
            new byte[] { 192, 4, 142, 0, 34, 208, 2, 0 },
            new byte[] { 192, 4, 142, 0, 34, 209, 2, 0 },
            new byte[] { 192, 4, 142, 0, 34, 210, 2, 0 }
        };
        private static byte[][] tableReadBuffers = new byte[][]
        {
            new byte[] { 10, 85 },
            new byte[] { 31, 85 },
            new byte[] { 52, 85 }
        };
        private static byte[][] tableAnnouncements = new byte[][]
        {
            new byte[] { 0, 64, 1, 16, 208, 39, 0, 0 },
            new byte[] { 0, 224, 3, 16, 208, 39, 0, 0 },
            new byte[] { 0, 128, 6, 16, 208, 39, 0, 0 }
        };

        private static void CheckCancelled(BackgroundWorker backgroundWorker)
        {
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
        }

        /// <summary>
        /// Scans aHeight lines at aDPI with the zeros and spans of aCalVals. Cancellation raises
        /// progress -1 and throws Exception("Aborted!"); as in the other scans, the first two checks
        /// are skipped while calibrating.
        /// </summary>
        public static void Execute(int aDPI, CalibrationValues aCalVals, int aHeight, BackgroundWorker backgroundWorker, ref IUsbDevice aDevice, ref UsbEndpointWriter aWriter, ref UsbEndpointReader aReader)
        {
            if (!Common.Calibrating)
                CheckCancelled(backgroundWorker);
            PreExecute(aDPI, aHeight);
            if (!Common.Calibrating)
                CheckCancelled(backgroundWorker);

            int bytesInARow = Shared.getWidth(aDPI) * 3;
            // As many whole lines as the 16-bit length of one request holds.
            ushort chunkSize = (ushort)(bytesInARow * Math.Max(1, ushort.MaxValue / bytesInARow));
            int imageByteCount = bytesInARow * aHeight;

            // The tables hold four bytes a pixel over the 1200 DPI width: the zero, low byte
            // first, then the span, low byte first.
            byte[][] tables = new byte[][] { new byte[10192], new byte[10192], new byte[10192] };
            ushort[][] zeros = new ushort[][] { aCalVals.RedZeros, aCalVals.GreenZeros, aCalVals.BlueZeros };
            ushort[][] spans = new ushort[][] { aCalVals.RedSpans, aCalVals.GreenSpans, aCalVals.BlueSpans };
            int pixel = 0;
            for (int offset = 0; offset < Shared.getWidth(1200); offset += 4)
            {
                for (int colour = 0; colour < 3; colour++)
                {
                    byte[] zero = BitConverter.GetBytes(zeros[colour][pixel]);
                    byte[] span = BitConverter.GetBytes(spans[colour][pixel]);
                    tables[colour][offset] = zero[0];
                    tables[colour][offset + 1] = zero[1];
                    tables[colour][offset + 2] = span[0];
                    tables[colour][offset + 3] = span[1];
                }
                pixel++;
            }

            for (int colour = 0; colour < 3; colour++)
            {
                Shared.USBControlTransfer(ref aDevice, tableReads[colour], (byte[])tableReadBuffers[colour].Clone());
                CheckCancelled(backgroundWorker);
                Shared.USBControlTransfer(ref aDevice, new byte[] { 64, 4, 130, 0, 1, 0, 8, 0 }, tableAnnouncements[colour]);
                CheckCancelled(backgroundWorker);
                Shared.USBWriteTransfer(ref aWriter, tables[colour]);
                Thread.Sleep(100);
            }
            CheckCancelled(backgroundWorker);

            Shared.bytesRead = new List<byte>(imageByteCount);
            float progressPerByte = 70f / imageByteCount;
            if (!Common.Calibrating)
            {
                RaiseProgressChangedEvent(30f);
            }

            byte[] chunkSizeBytes = BitConverter.GetBytes(chunkSize);
            byte[] readCommand = new byte[] { 0, 0, 0, 16, chunkSizeBytes[0], chunkSizeBytes[1], 0, 0 };
            byte[] statusRequest4 = new byte[] { 192, 4, 142, 1, 34, 4, 2, 0 };
            byte[] statusRequest5 = new byte[] { 192, 4, 142, 1, 34, 5, 2, 0 };
            byte[] status4 = new byte[] { 0, 85 };
            byte[] status5 = new byte[] { 0, 85 };
            int bytesDone = 0;
            while (bytesDone < imageByteCount)
            {
                Shared.USBControlTransfer(ref aDevice, new byte[] { 192, 4, 142, 1, 34, 3, 2, 0 }, new byte[] { 16, 85 });
                Shared.USBControlTransfer(ref aDevice, statusRequest4, status4);
                Shared.USBControlTransfer(ref aDevice, statusRequest5, status5);
                // A chunk is read when either data-ready register says so.
                if (status4[0] != 0 || status5[0] != 0)
                {
                    Shared.USBControlTransfer(ref aDevice, byteMoveForwardAndScanMaybe, readCommand);
                    Shared.USBReadTransferEx(ref aReader, chunkSize);
                    bytesDone += chunkSize;
                }

                if (!Common.Calibrating)
                {
                    RaiseProgressChangedEvent((int)(30f + bytesDone * progressPerByte));
                }

                if (backgroundWorker.CancellationPending == true)
                {
                    break;
                }
            }
            CheckCancelled(backgroundWorker);

            Shared.UpdateScanImage100to600DPI(Shared.bytesRead, aDPI, aHeight);
            if (!Common.Calibrating)
            {
                Shared.finalizeImage(aHeight, aDPI);
                RaiseProgressChangedEvent(100);
            }
        }
    }
}

/*
 * Runs one 1200 DPI scan as a single fixed script of USB vendor control transfers and bulk writes,
 * then reads the image data in fixed-size chunks. Execute sends setup reads and two-byte writes,
 * uploads the same 512-byte table three times, and builds and uploads one zero/span buffer per
 * colour from CalVals. It then sends a long run of two-byte settings and polls two status replies,
 * requesting a chunk whenever either is nonzero. Shared.bytesRead is sized for the whole image
 * before polling and passed to UpdateScanImage1200DPI afterwards. Progress runs from 30 to 100,
 * with -1 before each cancellation throw.
 */
namespace TorvaRo.Scanner.Beta
{
    using LibUsbDotNet;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;

    /// <summary>
    /// Every member declared here is static, so all calls share CalVals, the command array built in
    /// the static constructor, and the scratch arrays. Two scans running at once would also share
    /// Shared.bytesRead, which Execute replaces before reading.
    /// </summary>
    internal class Scan1200DPI : BaseScan
    {
        /// <summary>
        /// Six fixed-size static arrays; each name gives its length in decimal (0x3c00 is 15360,
        /// 0xee00 is 60928, and so on). Being static, each one is allocated once, when the class is
        /// first used, and is shared by every call.
        /// </summary>
        private static byte[] byte15360Buffer = new byte[0x3c00];
        private static byte[] byte14848Buffer = new byte[0x3a00];
        private static byte[] byte256Buffer = new byte[0x100];
        private static byte[] byte7680Buffer = new byte[0x1e00];
        private static byte[] byte60928Buffer = new byte[0xee00];
        private static byte[] byte496Buffer = new byte[0x1f0];
        /// <summary>
        /// Filled once by the static constructor and sent as the setup packet for every chunk
        /// request in the read loop. It is never reassigned, so changing its bytes changes every
        /// scan's chunk requests.
        /// </summary>
        private static byte[] byteMoveForwardAndScanMaybe;
        /// <summary>
        /// Read when the calibration upload is built. Every zero and span array must have at least
        /// width entries, indexed 0 to width - 1.
        /// </summary>
        public static CalibrationValues CalVals = new CalibrationValues(1200);

        /// <summary>
        /// Runs once, before the class is first used. It builds only byteMoveForwardAndScanMaybe;
        /// the other static arrays get their sizes from their own initializers.
        /// </summary>
        static Scan1200DPI()
        {
            // An eight-byte USB setup packet. 0x40 marks a vendor request sent from host to
            // device, and 4 is the request code. Bytes 2-3 give wValue 0x0082, bytes 4-5 leave
            // wIndex at 0, and bytes 6-7 give wLength 8, which matches the eight-byte readRequest
            // it travels with. The unset bytes stay 0 because new byte[8] is zero-filled. It
            // differs from the 0x0082 commands sent before the bulk writes only in wIndex, which
            // is 0 here and 1 there.
            byte[] moveCommand = new byte[8];
            moveCommand[0] = 0x40;
            moveCommand[1] = 4;
            moveCommand[2] = 130;
            moveCommand[6] = 8;
            byteMoveForwardAndScanMaybe = moveCommand;
        }

        /// <summary>
        /// Scans the full height that getHeight returns for 1200.
        /// </summary>
        public static void Execute(BackgroundWorker backgroundWorker, ref IUsbDevice aDevice, ref UsbEndpointWriter aWriter, ref UsbEndpointReader aReader)
        {
            // Passes the full height to the other overload, so both entry points run the same
            // command script, loop and image update.
            Execute(Shared.getHeight(1200), backgroundWorker, ref aDevice, ref aWriter, ref aReader);
        }

        /// <summary>
        /// aHeight sets how many lines are read; the width always comes from getWidth(1200).
        /// Cancellation at nearly every step raises progress -1 and then throws
        /// Exception("Aborted!"). The sequence stops at that point, so the later steps, including
        /// the closing register writes, are not sent.
        /// </summary>
        public static void Execute(int aHeight, BackgroundWorker backgroundWorker, ref IUsbDevice aDevice, ref UsbEndpointWriter aWriter, ref UsbEndpointReader aReader)
        {
            // This check, the one right after PreExecute and the one just before the read loop all
            // skip cancellation while Common.Calibrating is set. Every other check in the method
            // aborts whether or not a calibration is running, and so does the break inside the
            // loop.
            if (!Common.Calibrating && backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // PreExecute receives the same DPI and height as the rest of the scan.
            BaseScan.PreExecute(1200, aHeight);
            // A cancel that arrives while PreExecute runs ends the call here, before any USB
            // transfer is sent, unless a calibration is running.
            if (!Common.Calibrating && backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Bytes asked for per bulk read: width × 3 × 2, which is two lines, since capacity
            // below counts width × 3 bytes per line. For a width of 2000 that is 12000. The float
            // result is cast to ushort, so the width has to stay under 10923 (10922 × 6 = 65532)
            // for the size to fit the two length bytes written into readRequest.
            ushort chunkSize = (ushort) ((Shared.getWidth(1200) * 3f) * 2f);
            // Total bytes the read loop waits for, for example 2000 × 3 × 100 lines = 600000. It
            // also sizes Shared.bytesRead and scales progress. The loop adds whole chunks until it
            // reaches this value, so an odd aHeight overshoots: aHeight 3 with width 2000 gives
            // capacity 18000 but two 12000-byte chunks, 24000 bytes requested.
            int capacity = (int) ((Shared.getWidth(1200) * 3f) * aHeight);
            // First transfer of the script. The first array follows the USB setup packet layout.
            // 0xc0 is a vendor request whose data goes from device to host, and 4 is the request
            // code. 0x8e and 0 give wValue 0x008e, 0x22 and 50 give wIndex 0x3222, and 2 and 0
            // give wLength 2. The two-byte array is the data buffer for the reply. Every control
            // transfer in this method uses request code 4.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 50, 2, 0 }, new byte[] { 0x59, 0x55 });
            // Every transfer below is followed by this same block. On a pending cancel it reports
            // -1 and throws, so no later transfer goes out. A transfer added without a check of
            // its own delays the reaction to a cancel until the next check.
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // A vendor write (0x40) with wValue 0x0083 and two data bytes. As in several later
            // pairs, the first data byte repeats the wIndex high byte of the 0x008e read just
            // before it: 50 here, followed by the value 0x59.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 0x59 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // A read with wValue 0x018e instead of 0x008e; bytes 4-5 give wIndex 0x0122. No write
            // follows it, unlike the 0x008e reads around it.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 1, 2, 0 }, new byte[] { 0xcc, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // A 101 ms pause. The reads before and after it are identical: wValue 0x018e, with 1
            // in the wIndex high byte.
            Thread.Sleep(101);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 1, 2, 0 }, new byte[] { 0xcc, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Opens the first of three near-identical blocks. Each block reads and writes back the
            // pairs that start with 0xbd and 190, writes two more pairs, sends an eight-byte
            // command and then bulk-writes the table. The extra pairs are 0xc5 and 0xc6 here, 0xc7
            // and 200 in the second block, and 0xc9 and 0xca in the third.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 0xbd, 2, 0 }, new byte[] { 0, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 0xbd is written with 0 after its read, the same in all three blocks.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xbd, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // A read with wIndex high byte 190 (0xbe), paired with the write that follows it.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 190, 2, 0 }, new byte[] { 7, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The value written after each 190 read falls from block to block: 6 here, 4 in the
            // second block, 0 in the third. The long settings run later writes 7 to it.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 190, 6 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 0xc5 and 0xc6 are written with 0 only in this first block; the other two blocks
            // write zeros to their own pairs instead.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xc5, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xc6, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // An eight-byte payload sent with a vendor write whose wValue is 0x0082 and whose
            // wIndex is 1. Bytes 4-5, {0, 2}, read little-endian as 0x0200 = 512, which is the
            // length of the table written next. The same slot carries 6 before the six-byte writes
            // and 0x9f40 before the calibration buffers. Byte 1 is 0 here and becomes 2 and 4 in
            // the later blocks.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 130, 0, 1, 0, 8, 0 }, new byte[] { 0, 0, 0, 1, 0, 2, 0, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Bulk data for the three table uploads: 32 rows of 16, or 512 bytes. The second and
            // third uploads repeat the same values as separate inline literals, so a change must
            // be made in all three places to keep the uploads alike.
            byte[] gammaTable = new byte[] { 
                150, 20, 53, 28, 235, 33, 168, 38, 200, 42, 123, 46, 219, 49, 249, 52, 
                227, 55, 161, 58, 57, 61, 178, 63, 14, 66, 81, 68, 127, 70, 152, 72, 
                159, 74, 150, 76, 126, 78, 88, 80, 37, 82, 230, 83, 157, 85, 73, 87, 
                235, 88, 133, 90, 22, 92, 159, 93, 32, 95, 154, 96, 14, 98, 123, 99, 
                225, 100, 66, 102, 157, 103, 243, 104, 68, 106, 144, 107, 215, 108, 25, 110, 
                87, 111, 145, 112, 199, 113, 249, 114, 39, 116, 82, 117, 121, 118, 156, 119, 
                189, 120, 218, 121, 244, 122, 11, 124, 31, 125, 49, 126, 63, 127, 75, 128, 
                84, 129, 91, 130, 95, 131, 97, 132, 97, 133, 94, 134, 89, 135, 82, 136, 
                73, 137, 62, 138, 49, 139, 33, 140, 16, 141, 253, 141, 232, 142, 210, 143, 
                185, 144, 159, 145, 131, 146, 102, 147, 70, 148, 38, 149, 4, 150, 224, 150, 
                186, 151, 148, 152, 107, 153, 66, 154, 23, 155, 235, 155, 189, 156, 142, 157, 
                94, 158, 44, 159, 249, 159, 197, 160, 144, 161, 89, 162, 34, 163, 233, 163, 
                175, 164, 116, 165, 56, 166, 251, 166, 189, 167, 125, 168, 61, 169, 252, 169, 
                186, 170, 118, 171, 50, 172, 237, 172, 167, 173, 96, 174, 24, 175, 207, 175, 
                133, 176, 58, 177, 239, 177, 162, 178, 85, 179, 7, 180, 184, 180, 104, 181, 
                24, 182, 199, 182, 117, 183, 34, 184, 206, 184, 122, 185, 37, 186, 207, 186, 
                120, 187, 33, 188, 201, 188, 113, 189, 23, 190, 189, 190, 99, 191, 7, 192, 
                171, 192, 78, 193, 241, 193, 147, 194, 53, 195, 213, 195, 118, 196, 21, 197, 
                180, 197, 82, 198, 240, 198, 141, 199, 42, 200, 198, 200, 98, 201, 252, 201, 
                151, 202, 49, 203, 202, 203, 99, 204, 251, 204, 146, 205, 42, 206, 192, 206, 
                86, 207, 236, 207, 129, 208, 22, 209, 170, 209, 61, 210, 209, 210, 99, 211, 
                245, 211, 135, 212, 24, 213, 169, 213, 57, 214, 201, 214, 89, 215, 232, 215, 
                118, 216, 4, 217, 146, 217, 31, 218, 172, 218, 56, 219, 196, 219, 80, 220, 
                219, 220, 102, 221, 240, 221, 122, 222, 3, 223, 140, 223, 21, 224, 158, 224, 
                37, 225, 173, 225, 52, 226, 187, 226, 65, 227, 199, 227, 77, 228, 210, 228, 
                87, 229, 220, 229, 96, 230, 228, 230, 104, 231, 235, 231, 110, 232, 240, 232, 
                114, 233, 244, 233, 118, 234, 247, 234, 119, 235, 248, 235, 120, 236, 248, 236, 
                119, 237, 247, 237, 117, 238, 244, 238, 114, 239, 240, 239, 110, 240, 235, 240, 
                104, 241, 229, 241, 97, 242, 221, 242, 89, 243, 213, 243, 80, 244, 203, 244, 
                69, 245, 192, 245, 58, 246, 180, 246, 45, 247, 166, 247, 31, 248, 152, 248, 
                16, 249, 136, 249, 0, 250, 120, 250, 239, 250, 102, 251, 221, 251, 84, 252, 
                202, 252, 64, 253, 182, 253, 43, 254, 160, 254, 21, 255, 138, 255, 0, 0
             };
            // Bulk write through the writer endpoint, immediately after the command whose length
            // bytes announced 512.
            Shared.USBWriteTransfer(ref aWriter, gammaTable);
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Second block. It matches the first except for the value after 190 (4), the pairs
            // 0xc7 and 200, and command byte 1 (2).
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 0xbd, 2, 0 }, new byte[] { 0, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xbd, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 190 is read again, with a reply buffer starting at 6, the value this method wrote to
            // 190 in the first block.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 190, 2, 0 }, new byte[] { 6, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 190, 4 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 0xc7 and 200 are written with 0 only in this second block.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xc7, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 200, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The same command as before the first upload, apart from byte 1, which goes from 0 to
            // 2. 0x82 here is the same wValue byte that the first block wrote as decimal 130.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x82, 0, 1, 0, 8, 0 }, new byte[] { 0, 2, 0, 1, 0, 2, 0, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The same 512 values as gammaTable, written again as a new literal, so a fresh array
            // is allocated for this write.
            Shared.USBWriteTransfer(ref aWriter, new byte[] { 
                150, 20, 53, 28, 235, 33, 168, 38, 200, 42, 123, 46, 219, 49, 249, 52, 
                227, 55, 161, 58, 57, 61, 178, 63, 14, 66, 81, 68, 127, 70, 152, 72, 
                159, 74, 150, 76, 126, 78, 88, 80, 37, 82, 230, 83, 157, 85, 73, 87, 
                235, 88, 133, 90, 22, 92, 159, 93, 32, 95, 154, 96, 14, 98, 123, 99, 
                225, 100, 66, 102, 157, 103, 243, 104, 68, 106, 144, 107, 215, 108, 25, 110, 
                87, 111, 145, 112, 199, 113, 249, 114, 39, 116, 82, 117, 121, 118, 156, 119, 
                189, 120, 218, 121, 244, 122, 11, 124, 31, 125, 49, 126, 63, 127, 75, 128, 
                84, 129, 91, 130, 95, 131, 97, 132, 97, 133, 94, 134, 89, 135, 82, 136, 
                73, 137, 62, 138, 49, 139, 33, 140, 16, 141, 253, 141, 232, 142, 210, 143, 
                185, 144, 159, 145, 131, 146, 102, 147, 70, 148, 38, 149, 4, 150, 224, 150, 
                186, 151, 148, 152, 107, 153, 66, 154, 23, 155, 235, 155, 189, 156, 142, 157, 
                94, 158, 44, 159, 249, 159, 197, 160, 144, 161, 89, 162, 34, 163, 233, 163, 
                175, 164, 116, 165, 56, 166, 251, 166, 189, 167, 125, 168, 61, 169, 252, 169, 
                186, 170, 118, 171, 50, 172, 237, 172, 167, 173, 96, 174, 24, 175, 207, 175, 
                133, 176, 58, 177, 239, 177, 162, 178, 85, 179, 7, 180, 184, 180, 104, 181, 
                24, 182, 199, 182, 117, 183, 34, 184, 206, 184, 122, 185, 37, 186, 207, 186, 
                120, 187, 33, 188, 201, 188, 113, 189, 23, 190, 189, 190, 99, 191, 7, 192, 
                171, 192, 78, 193, 241, 193, 147, 194, 53, 195, 213, 195, 118, 196, 21, 197, 
                180, 197, 82, 198, 240, 198, 141, 199, 42, 200, 198, 200, 98, 201, 252, 201, 
                151, 202, 49, 203, 202, 203, 99, 204, 251, 204, 146, 205, 42, 206, 192, 206, 
                86, 207, 236, 207, 129, 208, 22, 209, 170, 209, 61, 210, 209, 210, 99, 211, 
                245, 211, 135, 212, 24, 213, 169, 213, 57, 214, 201, 214, 89, 215, 232, 215, 
                118, 216, 4, 217, 146, 217, 31, 218, 172, 218, 56, 219, 196, 219, 80, 220, 
                219, 220, 102, 221, 240, 221, 122, 222, 3, 223, 140, 223, 21, 224, 158, 224, 
                37, 225, 173, 225, 52, 226, 187, 226, 65, 227, 199, 227, 77, 228, 210, 228, 
                87, 229, 220, 229, 96, 230, 228, 230, 104, 231, 235, 231, 110, 232, 240, 232, 
                114, 233, 244, 233, 118, 234, 247, 234, 119, 235, 248, 235, 120, 236, 248, 236, 
                119, 237, 247, 237, 117, 238, 244, 238, 114, 239, 240, 239, 110, 240, 235, 240, 
                104, 241, 229, 241, 97, 242, 221, 242, 89, 243, 213, 243, 80, 244, 203, 244, 
                69, 245, 192, 245, 58, 246, 180, 246, 45, 247, 166, 247, 31, 248, 152, 248, 
                16, 249, 136, 249, 0, 250, 120, 250, 239, 250, 102, 251, 221, 251, 84, 252, 
                202, 252, 64, 253, 182, 253, 43, 254, 160, 254, 21, 255, 138, 255, 0, 0
             });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Third block: 190 is written with 0, the extra pairs are 0xc9 and 0xca, and command
            // byte 1 is 4.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 0xbd, 2, 0 }, new byte[] { 0, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xbd, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Here 190 is written as 0xbe; it is the same byte value as in the earlier blocks.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 0xbe, 2, 0 }, new byte[] { 4, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 190, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 0xc9 and 0xca take zeros only here; none of the pairs 0xc5 to 0xca comes back in the
            // later settings run.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xc9, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xca, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Command byte 1 is 4 for the last upload; bytes 4-5 still announce 512 bytes.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x82, 0, 1, 0, 8, 0 }, new byte[] { 0, 4, 0, 1, 0, 2, 0, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Third upload of the same 512 values, sent right after the command whose byte 1 is 4.
            Shared.USBWriteTransfer(ref aWriter, new byte[] { 
                150, 20, 53, 28, 235, 33, 168, 38, 200, 42, 123, 46, 219, 49, 249, 52, 
                227, 55, 161, 58, 57, 61, 178, 63, 14, 66, 81, 68, 127, 70, 152, 72, 
                159, 74, 150, 76, 126, 78, 88, 80, 37, 82, 230, 83, 157, 85, 73, 87, 
                235, 88, 133, 90, 22, 92, 159, 93, 32, 95, 154, 96, 14, 98, 123, 99, 
                225, 100, 66, 102, 157, 103, 243, 104, 68, 106, 144, 107, 215, 108, 25, 110, 
                87, 111, 145, 112, 199, 113, 249, 114, 39, 116, 82, 117, 121, 118, 156, 119, 
                189, 120, 218, 121, 244, 122, 11, 124, 31, 125, 49, 126, 63, 127, 75, 128, 
                84, 129, 91, 130, 95, 131, 97, 132, 97, 133, 94, 134, 89, 135, 82, 136, 
                73, 137, 62, 138, 49, 139, 33, 140, 16, 141, 253, 141, 232, 142, 210, 143, 
                185, 144, 159, 145, 131, 146, 102, 147, 70, 148, 38, 149, 4, 150, 224, 150, 
                186, 151, 148, 152, 107, 153, 66, 154, 23, 155, 235, 155, 189, 156, 142, 157, 
                94, 158, 44, 159, 249, 159, 197, 160, 144, 161, 89, 162, 34, 163, 233, 163, 
                175, 164, 116, 165, 56, 166, 251, 166, 189, 167, 125, 168, 61, 169, 252, 169, 
                186, 170, 118, 171, 50, 172, 237, 172, 167, 173, 96, 174, 24, 175, 207, 175, 
                133, 176, 58, 177, 239, 177, 162, 178, 85, 179, 7, 180, 184, 180, 104, 181, 
                24, 182, 199, 182, 117, 183, 34, 184, 206, 184, 122, 185, 37, 186, 207, 186, 
                120, 187, 33, 188, 201, 188, 113, 189, 23, 190, 189, 190, 99, 191, 7, 192, 
                171, 192, 78, 193, 241, 193, 147, 194, 53, 195, 213, 195, 118, 196, 21, 197, 
                180, 197, 82, 198, 240, 198, 141, 199, 42, 200, 198, 200, 98, 201, 252, 201, 
                151, 202, 49, 203, 202, 203, 99, 204, 251, 204, 146, 205, 42, 206, 192, 206, 
                86, 207, 236, 207, 129, 208, 22, 209, 170, 209, 61, 210, 209, 210, 99, 211, 
                245, 211, 135, 212, 24, 213, 169, 213, 57, 214, 201, 214, 89, 215, 232, 215, 
                118, 216, 4, 217, 146, 217, 31, 218, 172, 218, 56, 219, 196, 219, 80, 220, 
                219, 220, 102, 221, 240, 221, 122, 222, 3, 223, 140, 223, 21, 224, 158, 224, 
                37, 225, 173, 225, 52, 226, 187, 226, 65, 227, 199, 227, 77, 228, 210, 228, 
                87, 229, 220, 229, 96, 230, 228, 230, 104, 231, 235, 231, 110, 232, 240, 232, 
                114, 233, 244, 233, 118, 234, 247, 234, 119, 235, 248, 235, 120, 236, 248, 236, 
                119, 237, 247, 237, 117, 238, 244, 238, 114, 239, 240, 239, 110, 240, 235, 240, 
                104, 241, 229, 241, 97, 242, 221, 242, 89, 243, 213, 243, 80, 244, 203, 244, 
                69, 245, 192, 245, 58, 246, 180, 246, 45, 247, 166, 247, 31, 248, 152, 248, 
                16, 249, 136, 249, 0, 250, 120, 250, 239, 250, 102, 251, 221, 251, 84, 252, 
                202, 252, 64, 253, 182, 253, 43, 254, 160, 254, 21, 255, 138, 255, 0, 0
             });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // After the uploads come a 1 ms pause, two 0x018e reads with wIndex low bytes 1 and
            // then 0, and a read and write of the 50 pair with 0x59, the same pair as at the
            // start.
            Thread.Sleep(1);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 1, 2, 0 }, new byte[] { 0xcc, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The second of the two reads has wIndex 0x0022, with high byte 1 and low byte 0. This
            // same read appears in the closing sequence after the loop.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 0, 2, 0 }, new byte[] { 240, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 50, 2, 0 }, new byte[] { 0x59, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The same write as the second transfer of the script, so 50 gets 0x59 again before
            // the grouped writes below.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 0x59 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Two identical 0x018e reads, as at the start, but this time they are followed by a 7
            // ms pause instead of being separated by 101 ms.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 1, 2, 0 }, new byte[] { 0xcc, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 1, 2, 0 }, new byte[] { 0xcc, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(7);
            // A read with wIndex high byte 10. Unlike the earlier 0x008e reads, the writes after
            // it do not start with that byte.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 10, 2, 0 }, new byte[] { 0xc0, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Nine groups of three writes follow: {0x51, n}, {0x5d, 0}, {0x5e, v}. n goes from 0
            // to 7 and then back to 0. v is 0x80, 0x8a, 0x23, 0x4c, 0, 0, 0xca, 0x94 and finally
            // 0x11. Each n and its v are linked only by their place in this order, so moving a
            // write inside or between groups changes which v follows which n.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x51, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5e, 0x80 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Second group: n is 1 and v is 0x8a.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x51, 1 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5e, 0x8a });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x51, 2 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5e, 0x23 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Fourth group: n is 3 and v is 0x4c.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x51, 3 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5e, 0x4c });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x51, 4 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5e, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x51, 5 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5e, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Seventh group: n is 6 and v is 0xca.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x51, 6 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5e, 0xca });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x51, 7 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5e, 0x94 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Ninth group: n returns to 0, now with v 0x11. The last v sent after n = 0 is
            // therefore 0x11, not the 0x80 of the first group.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x51, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5e, 0x11 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Two writes with wValue 0x0183 instead of 0x0083, for first bytes 20 and 0x15, both
            // with 0x7f. The settings run later writes 20 and 0x15 again through wValue 0x0083,
            // with 0 and 0x80.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 1, 0, 0, 2, 0 }, new byte[] { 20, 0x7f });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 1, 0, 0, 2, 0 }, new byte[] { 0x15, 0x7f });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Four command and bulk-write pairs follow. Each command payload has byte 3 = 0x10 and
            // bytes 4-5 = 6, the length of the six-byte write after it. Byte 1 steps through 0x00,
            // 0x40, 0x80 and 0xc0. The six data bytes are the same in all four writes.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 130, 0, 1, 0, 8, 0 }, new byte[] { 0, 0, 0, 0x10, 6, 0, 0, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The six-byte bulk payload that is repeated in all four pairs.
            Shared.USBWriteTransfer(ref aWriter, new byte[] { 0x20, 0xf4, 0x6c, 15, 0x6c, 15 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Second pair: byte 1 is 0x40.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 130, 0, 1, 0, 8, 0 }, new byte[] { 0, 0x40, 0, 0x10, 6, 0, 0, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBWriteTransfer(ref aWriter, new byte[] { 0x20, 0xf4, 0x6c, 15, 0x6c, 15 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Third pair: byte 1 is 0x80; the fourth uses 0xc0.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 130, 0, 1, 0, 8, 0 }, new byte[] { 0, 0x80, 0, 0x10, 6, 0, 0, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBWriteTransfer(ref aWriter, new byte[] { 0x20, 0xf4, 0x6c, 15, 0x6c, 15 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 130, 0, 1, 0, 8, 0 }, new byte[] { 0, 0xc0, 0, 0x10, 6, 0, 0, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBWriteTransfer(ref aWriter, new byte[] { 0x20, 0xf4, 0x6c, 15, 0x6c, 15 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // One upload buffer per colour, each 0x9f40 = 40768 bytes and zero-filled by new. The
            // loops fill width × 4 bytes, so the width must not exceed 10192 (40768 / 4) or the
            // writes run past the end. Any bytes beyond width × 4 stay zero and are still sent,
            // because each whole array is uploaded.
            byte[] greenCalibration = new byte[0x9f40];
            byte[] redCalibration = new byte[0x9f40];
            byte[] blueCalibration = new byte[0x9f40];
            // Index into the CalVals arrays. The first loop visits the even indices 0, 2, 4, … and
            // the second loop the odd indices 1, 3, 5, ….
            int calIndex = 0;
            // The first half of each buffer, bytes 0 to width × 2 - 1, holds the even-index pixels
            // at four bytes each: zero low, zero high, span low, span high. With width 10, i takes
            // 0, 4, 8, 12, 16 and calIndex takes 0, 2, 4, 6, 8, so bytes 0-19 are filled.
            for (int i = 0; i < (Shared.getWidth(1200) * 2); i += 4)
            {
                // BitConverter.GetBytes returns bytes in the machine's byte order, and only the
                // first two are kept. On a little-endian host those are the two least significant
                // bytes of the value, low byte first.
                byte[] greenZero = BitConverter.GetBytes(CalVals.GreenZeros[calIndex]);
                byte[] greenSpan = BitConverter.GetBytes(CalVals.GreenSpans[calIndex]);
                greenCalibration[i] = greenZero[0];
                greenCalibration[i + 1] = greenZero[1];
                // The span bytes follow the zero bytes in each four-byte group, in the same order
                // in all three colours.
                greenCalibration[i + 2] = greenSpan[0];
                greenCalibration[i + 3] = greenSpan[1];
                byte[] redZero = BitConverter.GetBytes(CalVals.RedZeros[calIndex]);
                byte[] redSpan = BitConverter.GetBytes(CalVals.RedSpans[calIndex]);
                redCalibration[i] = redZero[0];
                redCalibration[i + 1] = redZero[1];
                redCalibration[i + 2] = redSpan[0];
                redCalibration[i + 3] = redSpan[1];
                byte[] blueZero = BitConverter.GetBytes(CalVals.BlueZeros[calIndex]);
                byte[] blueSpan = BitConverter.GetBytes(CalVals.BlueSpans[calIndex]);
                blueCalibration[i] = blueZero[0];
                blueCalibration[i + 1] = blueZero[1];
                blueCalibration[i + 2] = blueSpan[0];
                blueCalibration[i + 3] = blueSpan[1];
                // calIndex steps by 2, so this loop covers only the even-index pixels; the second
                // loop writes the odd ones.
                calIndex += 2;
            }
            // Starts at 1 for the odd-index pixels.
            calIndex = 1;
            // The second half holds bytes width × 2 to width × 4 - 1. Continuing the width-10
            // example, j takes 20, 24, 28, 32, 36 and calIndex takes 1, 3, 5, 7, 9, filling bytes
            // 20-39. For an even width the two loops read every index from 0 to width - 1 exactly
            // once.
            for (int j = Shared.getWidth(1200) * 2; j < (Shared.getWidth(1200) * 4); j += 4)
            {
                byte[] greenZero = BitConverter.GetBytes(CalVals.GreenZeros[calIndex]);
                byte[] greenSpan = BitConverter.GetBytes(CalVals.GreenSpans[calIndex]);
                greenCalibration[j] = greenZero[0];
                greenCalibration[j + 1] = greenZero[1];
                greenCalibration[j + 2] = greenSpan[0];
                greenCalibration[j + 3] = greenSpan[1];
                byte[] redZero = BitConverter.GetBytes(CalVals.RedZeros[calIndex]);
                byte[] redSpan = BitConverter.GetBytes(CalVals.RedSpans[calIndex]);
                redCalibration[j] = redZero[0];
                redCalibration[j + 1] = redZero[1];
                redCalibration[j + 2] = redSpan[0];
                redCalibration[j + 3] = redSpan[1];
                byte[] blueZero = BitConverter.GetBytes(CalVals.BlueZeros[calIndex]);
                byte[] blueSpan = BitConverter.GetBytes(CalVals.BlueSpans[calIndex]);
                blueCalibration[j] = blueZero[0];
                blueCalibration[j + 1] = blueZero[1];
                blueCalibration[j + 2] = blueSpan[0];
                blueCalibration[j + 3] = blueSpan[1];
                calIndex += 2;
            }
            // The uploads go red, green, blue, although the buffers were filled green, red, blue.
            // Each upload is a read, a command and a bulk write, separated by 100 ms pauses.
            Thread.Sleep(100);
            // Read with wIndex high byte 0xd0 before the red upload; the green and blue uploads
            // use 0xd1 and 0xd2 (210).
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 0xd0, 2, 0 }, new byte[] { 10, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(100);
            // Bytes 4-5 of this payload, 0x40 and 0x9f, give 0x9f40, the length of redCalibration.
            // Bytes 1-2 change from colour to colour: 0x40 and 0x01 here, 0xe0 and 0x03 for green,
            // 0x80 and 0x06 for blue.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 130, 0, 1, 0, 8, 0 }, new byte[] { 0, 0x40, 1, 0x10, 0x40, 0x9f, 0, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(100);
            // The whole 40768-byte red buffer goes out in one bulk write. No cancellation check
            // follows any of the three colour writes; the next check comes after the transfer that
            // follows.
            Shared.USBWriteTransfer(ref aWriter, redCalibration);
            // Three sleeps in a row add up to 215 ms before the green upload's read.
            Thread.Sleep(100);
            Thread.Sleep(15);
            Thread.Sleep(100);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 0xd1, 2, 0 }, new byte[] { 0x1f, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(100);
            // The green command has the same length bytes as red; only bytes 1-2 differ.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 130, 0, 1, 0, 8, 0 }, new byte[] { 0, 0xe0, 3, 0x10, 0x40, 0x9f, 0, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(100);
            // Green buffer upload, followed by the same 215 ms of pauses.
            Shared.USBWriteTransfer(ref aWriter, greenCalibration);
            Thread.Sleep(100);
            Thread.Sleep(15);
            Thread.Sleep(100);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 210, 2, 0 }, new byte[] { 0x34, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(100);
            // The blue command's bytes 1-2 are 0x80 and 0x06.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 130, 0, 1, 0, 8, 0 }, new byte[] { 0, 0x80, 6, 0x10, 0x40, 0x9f, 0, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(100);
            // Blue buffer upload. Only 115 ms of pause follows before the settings run begins.
            Shared.USBWriteTransfer(ref aWriter, blueCalibration);
            Thread.Sleep(100);
            Thread.Sleep(15);
            // Start of a long run of two-byte writes through wValue 0x0083. The first data byte
            // rises from 0x01 to 0xff, with gaps and no repeats. Nothing in the run depends on a
            // reply, so it always sends the same bytes in the same order.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 1, 0xa2 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 2, 0xd0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // First byte 3 gets 0x1f here. When IntegratedLamp is off, the same first byte is
            // written again with 0x83 just before the read loop.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 3, 0x1f });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 4, 3 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 5, 0x48 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 6, 0x58 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The run jumps from 6 to 8; first byte 7 is never written by this method.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 8, 0x10 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 9, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 10, 0xc0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 12, 0x12 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 0x0d to 0x10 are skipped here. 13 and 15 are written separately just before the
            // loop, and 14 and 16 are never written.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x11, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x12, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x13, 15 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 20 gets 0 here and 0x15 gets 0x80 next, replacing the 0x7f that both received
            // through wValue 0x0183 earlier.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 20, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x15, 0x80 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x16, 0x10 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x17, 4 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x18, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x19, 1 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x1a, 0x30 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x1b, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x1c, 2 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x1d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 30, 0x10 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x1f, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x20, 8 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x21, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x22, 2 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x23, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x24, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x25, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x26, 0x9a });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x27, 0xad });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x28, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x29, 0x77 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x2a, 0x70 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x2b, 2 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x2c, 4 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x2d, 0xb0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The run jumps from 0x2d to 0x3b. 0x2e to 0x3a are not written here, so 50 (0x32) is
            // set only through its own read-write pairs.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x3b, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x3c, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x3d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x3e, 3 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x3f, 0x33 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x40, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x41, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x42, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x43, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x44, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x45, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x46, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x47, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x48, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x49, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 0x4f follows 0x49 directly. 0x4a to 0x4e, 0x50 and 0x51 are skipped, although 0x51
            // got nine writes in the grouped section earlier.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x4f, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x52, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x53, 2 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x54, 4 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x55, 6 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x56, 4 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x57, 4 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x58, 4 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x59, 4 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5a, 0x1a });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5b, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5c, 0xc0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 0x5d and 0x5e are skipped in this run; each was written nine times in the grouped
            // writes.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x5f, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x60, 2 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x61, 0x20 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x62, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x63, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x64, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x65, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x66, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x67, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x68, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x69, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x6a, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x6b, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x6c, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x6d, 0xd0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x6e, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x6f, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x70, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x71, 8 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x72, 8 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x73, 10 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x74, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x75, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x76, 15 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x77, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x78, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x79, 0x9f });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x7a, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x7b, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x7c, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x7d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x7e, 0x29 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x7f, 0x20 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x80, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x81, 0x10 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x82, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x83, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x84, 0x33 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x85, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x86, 0x14 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x87, 0x1b });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x88, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x89, 0x65 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x8a, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x8b, 5 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x8c, 0x24 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x8d, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x8e, 8 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x8f, 0x72 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x90, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x91, 6 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x92, 0x1a });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x93, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x94, 0x14 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x95, 0x30 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x96, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x97, 0xa3 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x98, 0x22 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x99, 0x1f });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x9a, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x9b, 0x80 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x9c, 0x80 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x9d, 0x3f });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x9e, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0x9f, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xa0, 9 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xa1, 0x30 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xa2, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xa3, 4 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xa4, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xa5, 3 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xa6, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xa7, 8 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xa8, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xa9, 8 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xaa, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xab, 3 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xac, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xad, 3 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xae, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xaf, 3 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xb0, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xb1, 1 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xb2, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xb3, 0x21 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xb4, 0x5c });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xb5, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xb6, 0x21 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xb7, 0x5c });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xb8, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The run jumps from 0xb8 to 0xbb, so 0xb9 and 0xba are skipped.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xbb, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xbc, 0xff });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 0xbd gets 0 again, as it did in each table block.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xbd, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 190 gets 7; this method last wrote 0 to it, in the third table block.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 190, 7 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 0xbf to 0xc2 are skipped, and the pairs 0xc5 to 0xca from the table blocks do not
            // appear again.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xc3, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xc4, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 0xd3 to 0xd9 all get 0, then the run jumps to 0xf8.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xd3, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xd4, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xd5, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xd6, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xd7, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xd8, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xd9, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Of the writes from 0xf8 onward, this is the only one with a nonzero value.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xf8, 1 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xf9, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xfa, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xfb, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xfc, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The last write of the run, with first byte 0xff.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 0xff, 0 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Reads the 50 pair and writes 0x4b, replacing the 0x59 written earlier; the closing
            // sequence after the loop writes 0x59 back.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 50, 2, 0 }, new byte[] { 0x59, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 0x4b });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // First byte 13 is written only here; the settings run went from 12 straight to 0x11.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 13, 5 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // A read with wIndex high byte 1, followed by {1, 0xa3}, replacing the 0xa2 that began
            // the settings run. After the loop {1, 0xa2} is written again.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 1, 2, 0 }, new byte[] { 0xa2, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 1, 0xa3 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // 15 is written only here; the settings run skipped it.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 15, 1 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // An extra write when the IntegratedLamp setting is off, replacing the 0x1f that first
            // byte 3 got in the settings run with 0x83. It has no check of its own, and the next
            // check is skipped during calibration.
            if (!Properties.Settings.Default.IntegratedLamp)
            {
                Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 3, 0x83 });
            }
            // The last gated check before reading. While calibrating, a pending cancel is noticed
            // only inside the loop.
            if (!Common.Calibrating && backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Sizes the shared list for the full expected byte count, so it does not have to grow
            // while holding up to capacity items.
            Shared.bytesRead = new List<byte>(capacity);
            // These bytes fill readRequest's length slot once; inside the loop the same two bytes
            // are recomputed from chunkSize before each request.
            byte[] chunkSizeBytes = BitConverter.GetBytes(chunkSize);
            // Progress starts at 30, the share reported before any data is read; the loop adds the
            // remaining 70.
            float progress = 30f;
            // Spreads 70 points over capacity bytes. With capacity 600000, each byte is worth
            // about 0.000117, so a 12000-byte chunk adds 1.4 points. When capacity is 0 this
            // division gives infinity, but the loop then never runs.
            float progressStep = 70f / capacity;
            // Set on the shared helper before polling and not restored anywhere in this method, so
            // later transfers through Shared keep the value 10.
            Shared.USBControlTransferDelay = 10;
            // Progress events are suppressed during calibration, both here and in the loop.
            if (!Common.Calibrating)
            {
                BaseScan.RaiseProgressChangedEvent(30);
            }
            Shared.bytesRead = new List<byte>(capacity);
            // The eight-byte payload for each chunk request, sent with
            // byteMoveForwardAndScanMaybe. Byte 3 is 0x10, as in the six-byte and calibration
            // commands, and bytes 4-5 hold chunkSize in BitConverter's byte order. With chunkSize
            // 12000 (0x2ee0), a little-endian host gives 0xe0, 0x2e.
            byte[] readRequest = new byte[] { 0, 0, 0, 0x10, chunkSizeBytes[0], chunkSizeBytes[1], 0, 0 };
            // Setup packets for the two readiness reads: wValue 0x018e with wIndex 0x0422 and
            // 0x0522.
            byte[] readyCheckSetupA = new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 4, 2, 0 };
            byte[] readyCheckSetupB = new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 5, 2, 0 };
            // Reply buffers for those reads, created once and reused on every pass. Byte 0 starts
            // at 0, so the loop can see a nonzero value there only if USBControlTransfer writes
            // the device's reply into the buffer.
            byte[] readyStatusA = new byte[] { 0, 0x55 };
            byte[] readyStatusB = new byte[] { 0, 0x55 };
            // Counts requested bytes, not received ones: the chunk size is added after each read
            // request because the read's result is not used.
            int totalRead = 0;
            // Polls until totalRead reaches capacity. There is no iteration limit or timeout, so
            // if neither reply ever turns nonzero the loop runs until the worker is cancelled.
            while (totalRead < capacity)
            {
                // Each pass first sends a 0x018e read with wIndex 0x0322 into a fresh buffer that
                // is never inspected, then the two readiness reads.
                Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 3, 2, 0 }, new byte[] { 0x10, 0x55 });
                // Both replies are read back to back on the same pass, so either one alone can
                // trigger a chunk.
                Shared.USBControlTransfer(ref aDevice, readyCheckSetupA, readyStatusA);
                Shared.USBControlTransfer(ref aDevice, readyCheckSetupB, readyStatusB);
                // A chunk is requested when byte 0 of either reply is nonzero. Otherwise nothing
                // is read on this pass, and the loop polls again at once, still raising a progress
                // event with the unchanged value.
                if ((readyStatusA[0] != 0) || (readyStatusB[0] != 0))
                {
                    byte[] sizeBytes = BitConverter.GetBytes(chunkSize);
                    readRequest[4] = sizeBytes[0];
                    readRequest[5] = sizeBytes[1];
                    // The control request always goes out before the bulk read on the same pass.
                    // The bulk read asks for chunkSize bytes, the same number written into
                    // readRequest.
                    Shared.USBControlTransfer(ref aDevice, byteMoveForwardAndScanMaybe, readRequest);
                    // Requests chunkSize bytes from the bulk reader endpoint; its return value is
                    // ignored.
                    Shared.USBReadTransferEx(ref aReader, chunkSize);
                    // Adds the full chunk even if fewer bytes arrived, so both the loop's end and
                    // the progress value follow requests rather than received data.
                    totalRead += chunkSize;
                }
                if (!Common.Calibrating)
                {
                    // Recomputed from totalRead on each pass as 30 + totalRead × 70 / capacity,
                    // then cast to int. Halfway (totalRead = capacity / 2) gives 65. An
                    // overshooting last chunk can push it past 100: in the odd-height example,
                    // 24000 of 18000 bytes gives 123.
                    progress = 30f + (totalRead * progressStep);
                    BaseScan.RaiseProgressChangedEvent((int) progress);
                }
                // Checked after progress is reported, so a cancel that arrives during a pass still
                // lets that pass's chunk be requested and read.
                if (backgroundWorker.CancellationPending)
                {
                    // break, not throw. The first closing read below is still sent, then its check
                    // reports -1 and throws, so none of the later closing transfers or the image
                    // update happen.
                    break;
                }
            }
            // The closing sequence runs both after a full read and after a break; it starts with a
            // 2 ms pause.
            Thread.Sleep(2);
            // Reads the 50 pair with a 0x5b reply buffer. The write after it puts back 0x59, the
            // value written at the start and replaced with 0x4b before the loop.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 50, 2, 0 }, new byte[] { 0x5b, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 0x59 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Pairs of 0x018e reads with wIndex low bytes 1 and 0, repeated with 100 ms pauses
            // between them. The reply buffers passed differ each time but are never inspected.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 1, 2, 0 }, new byte[] { 0xfd, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 0, 2, 0 }, new byte[] { 0xf3, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // Writes {1, 0xa2} again, the value that opened the settings run, replacing the 0xa3
            // written just before the loop.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 1, 0xa2 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The first of two 100 ms pauses between the read pairs of the closing sequence.
            Thread.Sleep(100);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 1, 2, 0 }, new byte[] { 0xd5, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 0, 2, 0 }, new byte[] { 0x71, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(100);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 1, 2, 0 }, new byte[] { 0xd4, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 0, 2, 0 }, new byte[] { 0x70, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // One more read of the 50 pair and a {50, 0x59} write, the same as the pair right
            // after the loop.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 0, 0x22, 50, 2, 0 }, new byte[] { 0x59, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 0x59 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            // The last 0x018e read; a 100 ms pause follows before the data is processed.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0xc0, 4, 0x8e, 1, 0x22, 1, 2, 0 }, new byte[] { 0xd4, 0x55 });
            if (backgroundWorker.CancellationPending)
            {
                BaseScan.RaiseProgressChangedEvent(-1.0f);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(100);
            // The last check before this one passed after the final read, so this only catches a
            // cancel during the closing 100 ms pause. In that case the method returns normally,
            // with no image update, no -1 progress event and no exception.
            if (!backgroundWorker.CancellationPending)
            {
                // Runs during calibration too, so a calibration scan still passes the collected
                // bytes to UpdateScanImage1200DPI with 1200, true and aHeight. Only finalizeImage
                // and the 100 progress event are skipped while calibrating.
                Shared.UpdateScanImage1200DPI(Shared.bytesRead, 1200, true, aHeight);
                if (!Common.Calibrating)
                {
                    // finalizeImage takes the height first and the DPI second, the reverse of the
                    // order of UpdateScanImage1200DPI's last two arguments.
                    Shared.finalizeImage(aHeight, 1200);
                    // Sets progress to exactly 100, whatever value the loop reported last,
                    // including one above 100 from an overshooting last chunk.
                    BaseScan.RaiseProgressChangedEvent(100);
                }
            }
        }
    }
}

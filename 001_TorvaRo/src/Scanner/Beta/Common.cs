/*
 * Runs a fixed USB start-up sequence on a device and then waits on a status reply before
 * returning. ExecuteInit sends the steps in this order: three standard descriptor requests, a long
 * series of vendor control writes with two-byte payloads, five eight-byte control requests each
 * followed by a bulk write through the endpoint writer, and a final block of two-byte writes.
 * Short fixed sleeps fall between some of these steps. It then polls a two-byte status read.
 * Unless the first reply starts with 200, it sends three more writes and keeps polling until the
 * reply differs from the starting pair 193, 85. While polling, and only when Calibrating is false
 * and aDoneScanning is true, it reports a progress value that falls from 99 toward 1 over about
 * six seconds.
 */
using System;
using System.ComponentModel;
using System.Linq;
using LibUsbDotNet;
using System.Threading;
using System.Diagnostics;

namespace TorvaRo.Scanner.Beta
{
    partial class Common : BaseScan
    {
        /// <summary>
        /// Runs the whole sequence on the calling thread and blocks through every sleep and retry
        /// loop until polling ends. aDevice carries every control transfer and aWriter every bulk
        /// write. Both are passed on by ref, which lets the Shared helpers reassign the caller's
        /// variables. aDoneScanning is copied into GoingHome and, together with Calibrating,
        /// decides whether progress events are raised. The method returns nothing, so its only
        /// results are the transfers, the shared state it sets and the progress events.
        /// </summary>
        public static void ExecuteInit(BackgroundWorker backgroundWorker, ref IUsbDevice aDevice, ref UsbEndpointWriter aWriter, ref UsbEndpointReader aReader, bool aDoneScanning)
        {
            // Empties the shared bytesRead collection at the start of every call, so whatever it
            // holds from an earlier call is dropped before any transfer of this sequence is made.
            Shared.bytesRead.Clear();
            // GoingHome takes the caller's aDoneScanning value before any transfer, so it is
            // already set while the sequence runs and stays set if a retry loop below never ends.
            GoingHome = aDoneScanning;
            // Sets the shared delay value to 10 before the first transfer. The same assignment
            // appears before the polling loop and at the end, so the value is 10 at each of those
            // points whatever was set in between.
            Shared.USBControlTransferDelay = 10;
            // The eight-byte array is a standard USB setup packet. bmRequestType 128 (0x80) is a
            // device-to-host standard request, and bRequest 6 is GET_DESCRIPTOR. wValue bytes 0, 1
            // give 0x0100, the device descriptor, wIndex is 0, and wLength bytes 18, 0 give 18,
            // the size of a device descriptor. The second array goes with the request as its data
            // buffer.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 128, 6, 0, 1, 0, 0, 18, 0 }, new byte[] { 18, 1, 0, 2, 255, 255, 255, 64, 169, 4, 15, 25, 4, 7, 1, 2 });
            // Same standard request with wValue 0x0200, the configuration descriptor, and wLength
            // 9, which covers only the nine-byte configuration header. In the header bytes passed
            // here, the third and fourth bytes, 39 and 0, are wTotalLength, 39 in little-endian.
            // That value is the length the next request uses.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 128, 6, 0, 2, 0, 0, 9, 0 }, new byte[] { 9, 2, 39, 0, 1, 1, 0, 160, 250 });
            // Repeats the configuration descriptor request with wLength 39, the total taken from
            // the header. The whole configuration block, which under the USB standard includes its
            // interface and endpoint descriptors, is requested in one transfer.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 128, 6, 0, 2, 0, 0, 39, 0 }, new byte[] { 9, 2, 39, 0, 1, 1, 0, 160, 250, 9, 4, 0, 0, 3, 255, 255 });
            // A 13 ms wait separates the descriptor requests from the first vendor write. Every
            // pause in this method is a fixed Thread.Sleep on the calling thread, and Thread.Sleep
            // waits at least the requested time, so each pause is a lower bound.
            Thread.Sleep(13);
            // Vendor write header: bmRequestType 0x40 is a host-to-device vendor request to the
            // device, and bRequest is 4. wValue bytes 0x83, 0 give 0x0083, wIndex is 0, and
            // wLength 2 matches the two-byte payload. Nearly every later write uses this exact
            // header, so those transfers differ only in their two payload bytes.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 14, 1 });
            // The first two vendor writes send the same first byte 14, with 1 and then 0, 2 ms
            // apart. The writes with 54, 1 and 51, 1 that follow have no pause between them.
            Thread.Sleep(2);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 14, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 54, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 51, 1 });
            // The 51 ms pause is the longest single wait in the fixed sequence; the long run of
            // writes starts right after it.
            Thread.Sleep(51);
            // From here to the write whose payload starts with 255, 218 consecutive transfers
            // share one header. The first payload byte rises in order through this run, skipping
            // 13 to 16, 46 to 58, 74 to 78, 185, 186, 191 to 194, 207, 218 to 223, 253 and 254.
            // Nothing here tests the outcome of a transfer, so the sequence continues whatever
            // happens to an individual call.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 1, 162 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 2, 144 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 3, 80 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 4, 3 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 5, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 6, 80 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 7, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 8, 16 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 9, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 10, 192 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 11, 34 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 12, 18 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 17, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 18, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 19, 15 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 20, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 21, 128 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 22, 16 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 23, 4 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 24, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 25, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 26, 48 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 27, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 28, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 29, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 30, 16 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 31, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 32, 21 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 33, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 34, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 35, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 36, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 37, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 38, 13 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 39, 72 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 40, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 41, 86 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 42, 94 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 43, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 44, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 45, 88 });
            // The run jumps from 45 to 59 here. Of the skipped first bytes, 51 and 54 were sent
            // before the run began, and 50, 52, 53, 54 and 56 receive writes after it.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 59, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 60, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 61, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 62, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 63, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 64, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 65, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 66, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 67, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 68, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 69, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 70, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 71, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 72, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 73, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 79, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 80, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 81, 3 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 82, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 83, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 84, 4 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 85, 6 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 86, 4 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 87, 4 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 88, 4 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 89, 4 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 90, 26 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 91, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 92, 192 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 93, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 94, 31 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 95, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 96, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 97, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 98, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 99, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 100, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 101, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 102, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 103, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 104, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 105, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 106, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 107, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 108, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 109, 208 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 110, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 111, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 112, 6 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 113, 8 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 114, 8 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 115, 10 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 116, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 117, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 118, 60 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 119, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 120, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 121, 159 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 122, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 123, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 124, 85 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 125, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 126, 8 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 127, 88 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 128, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 129, 20 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 130, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 131, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 132, 64 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 133, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 134, 11 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 135, 72 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 136, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 137, 101 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 138, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 139, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 140, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 141, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 142, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 143, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 144, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 145, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 146, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 147, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 148, 20 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 149, 48 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 150, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 151, 144 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 152, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 153, 31 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 154, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 155, 128 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 156, 128 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 157, 63 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 158, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 159, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 160, 32 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 161, 176 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 162, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 163, 32 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 164, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 165, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 166, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 167, 8 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 168, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 169, 8 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 170, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 171, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 172, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 173, 64 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 174, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 175, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 176, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 177, 64 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 178, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 179, 9 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 180, 91 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 181, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 182, 16 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 183, 63 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 184, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 187, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 188, 255 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 189, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 190, 7 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 195, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 196, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 197, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 198, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 199, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 200, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 201, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 202, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 203, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 204, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 205, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 206, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 208, 10 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 209, 31 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 210, 52 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 211, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 212, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 213, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 214, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 215, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 216, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 217, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 224, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 225, 72 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 226, 21 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 227, 144 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 228, 21 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 229, 145 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 230, 42 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 231, 217 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 232, 42 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 233, 173 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 234, 64 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 235, 34 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 236, 64 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 237, 35 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 238, 85 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 239, 107 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 240, 85 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 241, 108 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 242, 106 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 243, 180 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 244, 106 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 245, 181 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 246, 127 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 247, 253 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 248, 5 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 249, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 250, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 251, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 252, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 255, 0 });
            // Six writes use wValue bytes 0x83, 1, which is 0x0183 instead of 0x0083, with first
            // payload bytes 16 to 21 and second byte 0 each. This is the only place with that
            // wValue, so the fourth header byte is what sets these six apart from the surrounding
            // writes.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 1, 0, 0, 2, 0 }, new byte[] { 16, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 1, 0, 0, 2, 0 }, new byte[] { 17, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 1, 0, 0, 2, 0 }, new byte[] { 18, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 1, 0, 0, 2, 0 }, new byte[] { 19, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 1, 0, 0, 2, 0 }, new byte[] { 20, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 1, 0, 0, 2, 0 }, new byte[] { 21, 0 });
            // The header returns to wValue 0x0083, and the payload 11, 34 repeats one already sent
            // in the ascending run. Each call is its own transfer, so the device receives that
            // payload twice. The later 11, 42 write gives first byte 11 a third value.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 11, 34 });
            // bRequest 12 and wValue bytes 0x8C, 0 give 0x008C. wIndex is 16 here and 19 on the
            // next line, and wLength 1 matches the one-byte payloads 11 and 14. These two are the
            // only requests in the method that use bRequest 12.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 12, 0x8C, 0, 16, 0, 1, 0 }, new byte[] { 11 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 12, 0x8C, 0, 19, 0, 1, 0 }, new byte[] { 14 });
            // From here on, payloads starting with 50 are sent several times with changing second
            // bytes: 64, then 65 twice, later 73 twice and 89 three times. The last value sent for
            // that first byte is therefore 89.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 52, 128 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 53, 95 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 54, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 56, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 64 });
            // The pauses in this stretch are 6, 6, 6, 21 and 6 ms, one after each single write.
            // This stands in contrast to the unpaused runs before and after it.
            Thread.Sleep(6);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 11, 42 });
            Thread.Sleep(6);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 65 });
            Thread.Sleep(6);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 65 });
            Thread.Sleep(21);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 49, 191 });
            Thread.Sleep(6);
            // The values for first bytes 208 to 210 are the same as in the ascending run (10, 31,
            // 52), so these three transfers repeat earlier payloads exactly.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 208, 10 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 209, 31 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 210, 52 });
            // First bytes 224 to 248 are sent again with new second bytes, in a pattern that
            // repeats every eight. The values 1, 36, 8, 145, 8, 146, 15, 255 start at 224, again
            // at 232 and at 240, and 248 takes 1 as the start of a fourth group. In the ascending
            // run these first bytes carried different second bytes.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 224, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 225, 36 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 226, 8 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 227, 145 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 228, 8 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 229, 146 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 230, 15 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 231, 255 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 232, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 233, 36 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 234, 8 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 235, 145 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 236, 8 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 237, 146 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 238, 15 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 239, 255 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 240, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 241, 36 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 242, 8 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 243, 145 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 244, 8 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 245, 146 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 246, 15 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 247, 255 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 248, 1 });
            // This stretch resends first bytes seen earlier, often with other second bytes. For
            // example, 90 goes from 26 to 0 and later back to 26, 81 goes from 3 to 0, and 1, 162
            // is sent on both sides of 161, 80.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 13, 4 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 1, 162 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 161, 80 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 1, 162 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 28, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 125, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 126, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 127, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 12, 16 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 5, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 21, 128 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 5, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 44, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 45, 88 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 90, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 122, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 123, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 124, 0 });
            // Eight groups of three writes follow the pattern 81, n then 93, 0 then 94, x. Here n
            // counts 0 to 7 and x takes 128, 138, 35, 76, 0, 0, 202, 148. Within a group the three
            // writes always go out in this order, so each 94 write comes after the 81 write of its
            // own group.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 81, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 93, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 94, 128 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 81, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 93, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 94, 138 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 81, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 93, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 94, 35 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 81, 3 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 93, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 94, 76 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 81, 4 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 93, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 94, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 81, 5 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 93, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 94, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 81, 6 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 93, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 94, 202 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 81, 7 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 93, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 94, 148 });
            // After a 2 ms pause, a ninth group with n back at 0 sends 94, 17. That differs from
            // the 128 sent in the first group for n equal to 0, so in transfer order the last 94
            // value following 81, 0 is 17.
            Thread.Sleep(2);
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 81, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 93, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 94, 17 });
            // First bytes 82 to 85 get 0, 2, 4, 6 again, the same as in the ascending run, and 90,
            // 26 restores the value that 90 had there.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 82, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 83, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 84, 4 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 85, 6 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 90, 26 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 97, 32 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 122, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 123, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 124, 85 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 116, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 117, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 118, 15 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 97, 32 });
            // The payload 152, 33 goes out twice in a row, and 97, 32 was already sent a few lines
            // above; in the ascending run 152 carried 1.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 152, 33 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 152, 33 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 147, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 148, 20 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 149, 48 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 150, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 151, 159 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 130, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 131, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 132, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 133, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 134, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 135, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 40, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 41, 3 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 42, 0 });
            // Payload 2, 144 is sent twice here and three more times after the writes for 174,
            // 175, 162 and 163. Then 2, 148 is sent three times. The number of repeats is fixed,
            // and nothing between them reads a reply.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 2, 144 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 2, 144 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 174, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 175, 4 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 162, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 163, 4 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 2, 144 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 2, 144 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 2, 144 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 2, 148 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 2, 148 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 2, 148 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 164, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 165, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 170, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 171, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 172, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 173, 64 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 174, 1 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 175, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 176, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 177, 64 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 61, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 62, 56 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 63, 196 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 37, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 38, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 39, 12 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 168, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 169, 110 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 166, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 167, 110 });
            // The last two-byte writes before the five paired uploads are 50, 73 twice and 50, 89
            // three times.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 73 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 73 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 89 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 89 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 50, 89 });
            // bmRequestType 0x40 and bRequest 4 are as before, but wValue bytes 0x82, 0 give
            // 0x0082, wIndex bytes 1, 0 give 1, and wLength 8 matches the eight-byte payload. Each
            // of the five requests with this header is followed at once by one bulk write through
            // aWriter. The five pairs run in the order long array, long, short, long, short.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x82, 0, 1, 0, 8, 0 }, new byte[] { 0, 0, 0, 16, 0, 0x02, 0, 0 });
            // The long array is sent unchanged three times, here and in the second and fourth
            // pairs. Only the eight-byte payload before it differs between those pairs, in its
            // second byte: 0x00, 0x40 and 0xC0.
            Shared.USBWriteTransfer(ref aWriter, new byte[] { 32, 244, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 21, 7, 138, 6, 47, 6, 234, 5, 180, 5, 134, 5, 94, 5, 61, 5, 29, 5, 2, 5, 232, 4, 211, 4, 188, 4, 170, 4, 152, 4, 134, 4, 119, 4, 104, 4, 89, 4, 76, 4, 63, 4, 51, 4, 38, 4, 28, 4, 17, 4, 7, 4, 253, 3, 244, 3, 234, 3, 226, 3, 217, 3, 209, 3, 201, 3, 194, 3, 186, 3, 179, 3, 172, 3, 165, 3, 159, 3, 152, 3, 146, 3, 140, 3, 134, 3, 129, 3, 123, 3, 118, 3, 112, 3, 107, 3, 102, 3, 97, 3, 92, 3, 87, 3, 82, 3, 78, 3, 74, 3, 69, 3, 65, 3, 60, 3, 57, 3, 52, 3, 49, 3, 45, 3, 41, 3, 37, 3, 33, 3, 30, 3, 26, 3, 23, 3, 19, 3, 16, 3, 13, 3, 10, 3, 6, 3, 3, 3, 0, 3, 253, 2, 250, 2, 247, 2, 244, 2, 241, 2, 238, 2, 235, 2, 232, 2, 230, 2, 227, 2, 225, 2, 222, 2, 219, 2, 217, 2, 214, 2, 211, 2, 209, 2, 206, 2, 204, 2, 202, 2, 199, 2, 197, 2, 195, 2, 192, 2, 190, 2, 188, 2, 186, 2, 184, 2, 182, 2, 179, 2, 177, 2, 175, 2, 173, 2, 171, 2, 169, 2, 167, 2, 165, 2, 163, 2, 161, 2, 160, 2, 158, 2, 156, 2, 154, 2, 152, 2, 151, 2, 149, 2, 147, 2, 145, 2, 144, 2, 142, 2, 140, 2, 139, 2, 137, 2, 135, 2, 134, 2, 132, 2, 131, 2, 129, 2, 127, 2, 126, 2, 124, 2, 123, 2, 121, 2, 120, 2, 118, 2, 117, 2, 115, 2, 114, 2, 113, 2, 111, 2, 110, 2, 108, 2, 107, 2, 105, 2, 104, 2, 103, 2, 101, 2, 100, 2, 99, 2, 97, 2, 96, 2, 95, 2, 94, 2, 92, 2, 91, 2, 90, 2, 88, 2, 87, 2, 86, 2, 85, 2, 83, 2, 82, 2, 81, 2, 80, 2, 79, 2, 77, 2, 76, 2, 75, 2, 74, 2, 73, 2, 72, 2, 71, 2, 69, 2, 68, 2, 67, 2, 66, 2, 65, 2, 64, 2, 63, 2, 62, 2, 61, 2, 60, 2, 59, 2, 58, 2, 57, 2, 56, 2, 55, 2, 54, 2, 53, 2, 52, 2, 51, 2, 50, 2, 49, 2, 48, 2, 47, 2, 46, 2, 45, 2, 44, 2, 43, 2, 42, 2, 41, 2, 40, 2, 39, 2, 39, 2, 38, 2, 37, 2, 36, 2, 35, 2, 34, 2, 33, 2, 32, 2, 31, 2, 31, 2, 30, 2, 29, 2, 28, 2, 27, 2, 26, 2, 25, 2, 25, 2, 24, 2, 23, 2, 22, 2, 21, 2, 20, 2, 20, 2, 19, 2, 18, 2, 17, 2, 17, 2, 16, 2, 15, 2, 14, 2, 14, 2, 13, 2, 12, 2, 11, 2, 10, 2, 10, 2, 9, 2, 7, 2, 7, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x82, 0, 1, 0, 8, 0 }, new byte[] { 0, 0x40, 0, 16, 0, 0x02, 0, 0 });
            Shared.USBWriteTransfer(ref aWriter, new byte[] { 32, 244, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 21, 7, 138, 6, 47, 6, 234, 5, 180, 5, 134, 5, 94, 5, 61, 5, 29, 5, 2, 5, 232, 4, 211, 4, 188, 4, 170, 4, 152, 4, 134, 4, 119, 4, 104, 4, 89, 4, 76, 4, 63, 4, 51, 4, 38, 4, 28, 4, 17, 4, 7, 4, 253, 3, 244, 3, 234, 3, 226, 3, 217, 3, 209, 3, 201, 3, 194, 3, 186, 3, 179, 3, 172, 3, 165, 3, 159, 3, 152, 3, 146, 3, 140, 3, 134, 3, 129, 3, 123, 3, 118, 3, 112, 3, 107, 3, 102, 3, 97, 3, 92, 3, 87, 3, 82, 3, 78, 3, 74, 3, 69, 3, 65, 3, 60, 3, 57, 3, 52, 3, 49, 3, 45, 3, 41, 3, 37, 3, 33, 3, 30, 3, 26, 3, 23, 3, 19, 3, 16, 3, 13, 3, 10, 3, 6, 3, 3, 3, 0, 3, 253, 2, 250, 2, 247, 2, 244, 2, 241, 2, 238, 2, 235, 2, 232, 2, 230, 2, 227, 2, 225, 2, 222, 2, 219, 2, 217, 2, 214, 2, 211, 2, 209, 2, 206, 2, 204, 2, 202, 2, 199, 2, 197, 2, 195, 2, 192, 2, 190, 2, 188, 2, 186, 2, 184, 2, 182, 2, 179, 2, 177, 2, 175, 2, 173, 2, 171, 2, 169, 2, 167, 2, 165, 2, 163, 2, 161, 2, 160, 2, 158, 2, 156, 2, 154, 2, 152, 2, 151, 2, 149, 2, 147, 2, 145, 2, 144, 2, 142, 2, 140, 2, 139, 2, 137, 2, 135, 2, 134, 2, 132, 2, 131, 2, 129, 2, 127, 2, 126, 2, 124, 2, 123, 2, 121, 2, 120, 2, 118, 2, 117, 2, 115, 2, 114, 2, 113, 2, 111, 2, 110, 2, 108, 2, 107, 2, 105, 2, 104, 2, 103, 2, 101, 2, 100, 2, 99, 2, 97, 2, 96, 2, 95, 2, 94, 2, 92, 2, 91, 2, 90, 2, 88, 2, 87, 2, 86, 2, 85, 2, 83, 2, 82, 2, 81, 2, 80, 2, 79, 2, 77, 2, 76, 2, 75, 2, 74, 2, 73, 2, 72, 2, 71, 2, 69, 2, 68, 2, 67, 2, 66, 2, 65, 2, 64, 2, 63, 2, 62, 2, 61, 2, 60, 2, 59, 2, 58, 2, 57, 2, 56, 2, 55, 2, 54, 2, 53, 2, 52, 2, 51, 2, 50, 2, 49, 2, 48, 2, 47, 2, 46, 2, 45, 2, 44, 2, 43, 2, 42, 2, 41, 2, 40, 2, 39, 2, 39, 2, 38, 2, 37, 2, 36, 2, 35, 2, 34, 2, 33, 2, 32, 2, 31, 2, 31, 2, 30, 2, 29, 2, 28, 2, 27, 2, 26, 2, 25, 2, 25, 2, 24, 2, 23, 2, 22, 2, 21, 2, 20, 2, 20, 2, 19, 2, 18, 2, 17, 2, 17, 2, 16, 2, 15, 2, 14, 2, 14, 2, 13, 2, 12, 2, 11, 2, 10, 2, 10, 2, 9, 2, 7, 2, 7, 2 });
            // The requests paired with the shorter array have 0x80, 0 in their fifth and sixth
            // bytes, where the long-array requests have 0, 0x02. The shorter array that follows
            // holds 128 bytes.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x82, 0, 1, 0, 8, 0 }, new byte[] { 0, 0x80, 0, 16, 0x80, 0, 0, 0 });
            Shared.USBWriteTransfer(ref aWriter, new byte[] { 39, 9, 241, 5, 68, 5, 219, 4, 143, 4, 84, 4, 36, 4, 252, 3, 217, 3, 187, 3, 161, 3, 136, 3, 115, 3, 95, 3, 77, 3, 60, 3, 45, 3, 30, 3, 17, 3, 4, 3, 248, 2, 237, 2, 226, 2, 216, 2, 206, 2, 197, 2, 189, 2, 180, 2, 172, 2, 165, 2, 158, 2, 151, 2, 144, 2, 137, 2, 131, 2, 125, 2, 119, 2, 113, 2, 108, 2, 102, 2, 97, 2, 92, 2, 87, 2, 83, 2, 78, 2, 74, 2, 69, 2, 65, 2, 61, 2, 57, 2, 53, 2, 49, 2, 46, 2, 42, 2, 38, 2, 35, 2, 31, 2, 28, 2, 25, 2, 22, 2, 19, 2, 16, 2, 7, 2, 7, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x82, 0, 1, 0, 8, 0 }, new byte[] { 0, 0xC0, 0, 16, 0, 0x02, 0, 0 });
            Shared.USBWriteTransfer(ref aWriter, new byte[] { 32, 244, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 39, 9, 21, 7, 138, 6, 47, 6, 234, 5, 180, 5, 134, 5, 94, 5, 61, 5, 29, 5, 2, 5, 232, 4, 211, 4, 188, 4, 170, 4, 152, 4, 134, 4, 119, 4, 104, 4, 89, 4, 76, 4, 63, 4, 51, 4, 38, 4, 28, 4, 17, 4, 7, 4, 253, 3, 244, 3, 234, 3, 226, 3, 217, 3, 209, 3, 201, 3, 194, 3, 186, 3, 179, 3, 172, 3, 165, 3, 159, 3, 152, 3, 146, 3, 140, 3, 134, 3, 129, 3, 123, 3, 118, 3, 112, 3, 107, 3, 102, 3, 97, 3, 92, 3, 87, 3, 82, 3, 78, 3, 74, 3, 69, 3, 65, 3, 60, 3, 57, 3, 52, 3, 49, 3, 45, 3, 41, 3, 37, 3, 33, 3, 30, 3, 26, 3, 23, 3, 19, 3, 16, 3, 13, 3, 10, 3, 6, 3, 3, 3, 0, 3, 253, 2, 250, 2, 247, 2, 244, 2, 241, 2, 238, 2, 235, 2, 232, 2, 230, 2, 227, 2, 225, 2, 222, 2, 219, 2, 217, 2, 214, 2, 211, 2, 209, 2, 206, 2, 204, 2, 202, 2, 199, 2, 197, 2, 195, 2, 192, 2, 190, 2, 188, 2, 186, 2, 184, 2, 182, 2, 179, 2, 177, 2, 175, 2, 173, 2, 171, 2, 169, 2, 167, 2, 165, 2, 163, 2, 161, 2, 160, 2, 158, 2, 156, 2, 154, 2, 152, 2, 151, 2, 149, 2, 147, 2, 145, 2, 144, 2, 142, 2, 140, 2, 139, 2, 137, 2, 135, 2, 134, 2, 132, 2, 131, 2, 129, 2, 127, 2, 126, 2, 124, 2, 123, 2, 121, 2, 120, 2, 118, 2, 117, 2, 115, 2, 114, 2, 113, 2, 111, 2, 110, 2, 108, 2, 107, 2, 105, 2, 104, 2, 103, 2, 101, 2, 100, 2, 99, 2, 97, 2, 96, 2, 95, 2, 94, 2, 92, 2, 91, 2, 90, 2, 88, 2, 87, 2, 86, 2, 85, 2, 83, 2, 82, 2, 81, 2, 80, 2, 79, 2, 77, 2, 76, 2, 75, 2, 74, 2, 73, 2, 72, 2, 71, 2, 69, 2, 68, 2, 67, 2, 66, 2, 65, 2, 64, 2, 63, 2, 62, 2, 61, 2, 60, 2, 59, 2, 58, 2, 57, 2, 56, 2, 55, 2, 54, 2, 53, 2, 52, 2, 51, 2, 50, 2, 49, 2, 48, 2, 47, 2, 46, 2, 45, 2, 44, 2, 43, 2, 42, 2, 41, 2, 40, 2, 39, 2, 39, 2, 38, 2, 37, 2, 36, 2, 35, 2, 34, 2, 33, 2, 32, 2, 31, 2, 31, 2, 30, 2, 29, 2, 28, 2, 27, 2, 26, 2, 25, 2, 25, 2, 24, 2, 23, 2, 22, 2, 21, 2, 20, 2, 20, 2, 19, 2, 18, 2, 17, 2, 17, 2, 16, 2, 15, 2, 14, 2, 14, 2, 13, 2, 12, 2, 11, 2, 10, 2, 10, 2, 9, 2, 7, 2, 7, 2 });
            // In the fifth pair the second byte is back to 0 and the third byte is 1, the only
            // non-zero third byte among the five requests. It is followed by the same 128-byte
            // array as the third pair.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x82, 0, 1, 0, 8, 0 }, new byte[] { 0, 0, 0x01, 16, 0x80, 0, 0, 0 });
            Shared.USBWriteTransfer(ref aWriter, new byte[] { 39, 9, 241, 5, 68, 5, 219, 4, 143, 4, 84, 4, 36, 4, 252, 3, 217, 3, 187, 3, 161, 3, 136, 3, 115, 3, 95, 3, 77, 3, 60, 3, 45, 3, 30, 3, 17, 3, 4, 3, 248, 2, 237, 2, 226, 2, 216, 2, 206, 2, 197, 2, 189, 2, 180, 2, 172, 2, 165, 2, 158, 2, 151, 2, 144, 2, 137, 2, 131, 2, 125, 2, 119, 2, 113, 2, 108, 2, 102, 2, 97, 2, 92, 2, 87, 2, 83, 2, 78, 2, 74, 2, 69, 2, 65, 2, 61, 2, 57, 2, 53, 2, 49, 2, 46, 2, 42, 2, 38, 2, 35, 2, 31, 2, 28, 2, 25, 2, 22, 2, 19, 2, 16, 2, 7, 2, 7, 2 });
            // After the uploads the two-byte writes resume with the earlier header. First bytes
            // 179, 180 and 182, 183 get the same pair of values, 3 and 220.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 178, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 179, 3 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 180, 220 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 181, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 182, 3 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 183, 220 });
            // First byte 160 is sent with 32 and then with 0 straight after, with no pause between
            // the two transfers.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 160, 32 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 160, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 28, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 29, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 125, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 126, 5 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 127, 104 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 138, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 139, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 140, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 141, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 142, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 143, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 144, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 145, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 146, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 136, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 137, 101 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 31, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 32, 10 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 33, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 34, 2 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 128, 0 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 129, 14 });
            // 22, 16 is sent three times in a row, and 4, 3 twice a few lines below; each
            // repetition is a separate transfer.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 22, 16 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 22, 16 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 22, 16 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 29, 0 });
            // Payload 1, 130 differs from the 1, 162 sent earlier, and 3, 64 differs from the
            // earlier 3, 80. In transfer order, the values sent here are the last ones for these
            // first bytes.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 1, 130 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 3, 64 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 4, 3 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 4, 3 });
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 12, 18 });
            // 13, 1 is the last write of the fixed sequence, and the status polling that follows
            // starts right after it without a pause. First byte 13 was sent earlier with 4.
            Shared.USBControlTransfer(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 13, 1 });
            // answer serves both as the read buffer for the status request and as the value the
            // polling loop tests, while startingPair holds the pair that test compares against.
            // progress keeps the last computed percentage, and waitStartTicks and waitSeconds feed
            // the estimate.
            byte[] answer, startingPair;
            int progress;
            long waitStartTicks;
            float waitSeconds;

            // Neither of these first arrays is ever read. answer gets a new array before the first
            // status read, and both variables get new arrays again inside the branch.
            answer = new byte[] { 193, 85 };
            startingPair = new byte[] { 193, 85 };

            // progress starts at 99 and is raised once here, before any status read. Whenever
            // aDoneScanning is true and Calibrating is false, the first value a listener sees is
            // 99. If the status check skips the polling branch, this is the only progress event
            // the method raises.
            progress = 99;
            if (!Calibrating && aDoneScanning)// only if we are not calibrating and are indeed done. we currently don't raise any progress changes during calibration
                RaiseProgressChangedEvent(progress);


            // The status read header is 192 (0xC0), a device-to-host vendor request, with bRequest
            // 4. wValue 0x018E comes from bytes 142, 1, wIndex 0x0122 from bytes 34, 1, and
            // wLength 2 matches the two-byte answer array. Every status read in the method uses
            // this same header.
            answer = new byte[] { 193, 85 };
            // The first status read is retried every 30 ms until the transfer succeeds. Only after
            // that does answer hold a reply from the device that the test below can look at.
            while (!Shared.USBControlTransferEx(ref aDevice, new byte[] { 192, 4, 142, 1, 34, 1, 2, 0 }, answer))
            {
                // There is no retry limit. If USBControlTransferEx keeps returning false, the
                // thread stays in this loop, sleeping 30 ms between attempts, and the method never
                // returns.
                Thread.Sleep(30);
            }

            // waitStartTicks is the start time for the progress estimate, in DateTime ticks,
            // 10,000,000 per second. waitSeconds is the number of seconds after which the estimate
            // bottoms out at 1.
            waitStartTicks = DateTime.Now.Ticks;
            waitSeconds = 6.0f;

            // The branch runs unless the first byte of the first reply is 200. With 200, the
            // method skips the extra writes and all polling and goes straight to the final delay
            // setting. Any other first byte leads into the branch.
            if (answer[0] != 200)
            {
                // A 5 ms pause comes before three writes that, unlike the fixed sequence, use
                // USBControlTransferEx. Each is retried every 30 ms, without a limit, until it
                // returns true, so none of the three is passed over.
                Thread.Sleep(5);
                while (!Shared.USBControlTransferEx(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 1, 255 }))
                    Thread.Sleep(30);
                // The second write repeats 1, 255 exactly. Because each loop waits for its own
                // successful transfer, the device gets this payload in two successful transfers in
                // a row.
                while (!Shared.USBControlTransferEx(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 1, 255 }))
                    Thread.Sleep(30);
                // 15, 0 is the last write before polling; first byte 15 is not sent anywhere in
                // the fixed sequence.
                while (!Shared.USBControlTransferEx(ref aDevice, new byte[] { 0x40, 4, 0x83, 0, 0, 0, 2, 0 }, new byte[] { 15, 0 }))
                    Thread.Sleep(30);

                // The shared delay is set to 10 again before polling, so the loop runs with that
                // value even if something during the retries above changed it.
                Shared.USBControlTransferDelay = 10;

                // answer is reset to the same pair as startingPair. The loop test then starts out
                // true and the device is polled at least once, even though answer already holds a
                // reply from the read above.
                answer = new byte[] { 193, 85 };
                startingPair = new byte[] { 193, 85 };
                // The loop ends only when answer no longer holds the starting pair 193, 85. It
                // therefore relies on the read below putting the device's reply into answer. If
                // the device keeps answering with exactly that pair, the loop never ends, and there
                // is no timeout or cancellation check.
                while (answer[0] == startingPair[0] && answer[1] == startingPair[1])
                {
                    // The inner loop retries the read every 30 ms until USBControlTransferEx
                    // returns true. The outer test therefore only ever looks at answer after a
                    // read that reported success.
                    while (!Shared.USBControlTransferEx(ref aDevice, new byte[] { 192, 4, 142, 1, 34, 1, 2, 0 }, answer))
                        Thread.Sleep(30);

                    // The 1 ms pause is the only wait between successful reads, so the device is
                    // polled about as fast as the transfers complete.
                    Thread.Sleep(1);

                    // Progress is computed only when aDoneScanning is true and Calibrating is
                    // false. Otherwise the loop still polls and waits in the same way but raises
                    // nothing.
                    if (!Calibrating && aDoneScanning)
                    {
                        // Worked example with waitSeconds at 6 seconds: 3 s elapsed gives 100 -
                        // 3/6*100 = 50, so 50 is reported. At 0 s the raw value is 100 and is
                        // clamped to 99. At 6 s or later it reaches 0 or below and is clamped to
                        // 1. The bar counts down because waitStartTicks is measured before the
                        // branch, so the sleeps and the three writes above count as elapsed time.
                        progress = Math.Min(99, Math.Max(1, 100 - (int)((DateTime.Now.Ticks - waitStartTicks) / (float)TimeSpan.TicksPerSecond / waitSeconds * 100)));
                        // Debug.WriteLine is conditional on the DEBUG symbol, so this trace
                        // appears only in debug builds; in other builds the call is removed.
                        Debug.WriteLine("status: " + progress);
                        // One event is raised per successful poll, so a fast device produces many
                        // events with the same or nearly the same value. Listeners get no separate
                        // signal when the loop ends, only the method returning.
                        RaiseProgressChangedEvent(progress);
                    }
                }
            }

            // The shared delay is left at 10 on both paths, whether the polling branch ran or was
            // skipped. answer and progress are locals and are discarded here, so the final status
            // reply is not passed back to the caller.
            Shared.USBControlTransferDelay = 10;
        }
    }
}

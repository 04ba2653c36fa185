/*
 * End-to-end scan tests. A TestScanner is attached whose lines follow Pattern or a fixed colour;
 * scans run through the Common and ScanNNNDPI steps or the main form's worker handler; the
 * resulting bitmaps are then sampled against the pattern. Other tests feed the 1200 DPI line
 * joiner by hand, do a bulk read that returns no data, and press Stop or scan with no device
 * attached, checking the progress values, the menu state and the error panel. Settings and
 * Common.Calibrating are static, so each test first rewrites the values it relies on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using LibUsbDotNet;
using TorvaRo.Properties;
using TorvaRo.Scanner;
using TorvaRo.Scanner.Beta;
using Xunit;

namespace TorvaRo.Tests
{
    public class ScanTests : IDisposable
    {
        /// <summary>
        /// Runs before each test and makes every page short, and the 1200 DPI page shorter still.
        /// </summary>
        public ScanTests()
        {
            Settings.Default.PageHeight100DPI = 0.05;
            Settings.Default.PageHeight300DPI = 0.05;
            Settings.Default.PageHeight600DPI = 0.05;
            Settings.Default.PageHeight1200DPI = 0.005;
            // Dating these calibrations now lets 300 and 600 DPI scans go ahead; the no-scanner
            // test shows that 1200 DPI, given an old date, asks for calibration first.
            Settings.Default.Last300DPICalibration = DateTime.Now;
            Settings.Default.Last600DPICalibration = DateTime.Now;
            Common.Calibrating = false;
        }

        public void Dispose()
        {
            TestScanner.Detach();
        }

        /// <summary>
        /// Checks every third row and every 97th column against the colour Pattern gives for that
        /// pixel, as red, green, blue.
        /// </summary>
        private static void AssertPixels(Bitmap bitmap, int width, int height)
        {
            for (int y = 0; y < height; y += 3)
                for (int x = 0; x < width; x += 97)
                {
                    Color c = bitmap.GetPixel(x, y);
                    byte[] expected = TestScanner.Pattern(x, y);
                    Assert.Equal(expected, new byte[] { c.R, c.G, c.B });
                }
        }

        [Fact]
        public void ScanAt300DpiThroughTheWorkersChainShowsTheScannerLines()
        {
            int width = Shared.getWidth(300);
            int height = Shared.getHeight(300);
            TestScanner.Attach(width, height, TestScanner.Pattern);
            BackgroundWorker worker = TestScanner.Worker();
            UsbEndpointWriter writer;
            UsbEndpointReader reader;
            IUsbDevice device = TestScanner.Open(out writer, out reader);

            // Runs the worker's own chain of steps: init, a 100 DPI calibration pass, two more
            // inits, and then the 300 DPI scan.
            Common.ExecuteInit(worker, ref device, ref writer, ref reader, false);
            Common.Calibrating = true;
            Scan100DPI.Execute(100, worker, ref device, ref writer, ref reader);
            Common.Calibrating = false;
            Common.ExecuteInit(worker, ref device, ref writer, ref reader, false);
            Common.ExecuteInit(worker, ref device, ref writer, ref reader, false);
            Scan300DPI.Execute(worker, ref device, ref writer, ref reader);

            AssertPixels(Shared.ScanBitmapInternal, width, height);
            // The image offered for saving is 2550 pixels wide and tagged at 300 DPI.
            Assert.Equal(new Size(2550, height), Shared.ScanBitmap.Size);
            Assert.Equal(300f, Shared.ScanBitmap.HorizontalResolution);
            // The final progress report is 100.
            Assert.Equal(100f, TestScanner.Progress[TestScanner.Progress.Count - 1]);
        }

        [Fact]
        public void ScanAt1200DpiJoinsTheEvenAndOddHalfLines()
        {
            int width = Shared.getWidth(1200);
            int height = Shared.getHeight(1200);
            TestScanner.Attach(width, height, TestScanner.Pattern, true);
            BackgroundWorker worker = TestScanner.Worker();
            UsbEndpointWriter writer;
            UsbEndpointReader reader;
            IUsbDevice device = TestScanner.Open(out writer, out reader);

            Common.ExecuteInit(worker, ref device, ref writer, ref reader, false);
            Scan1200DPI.Execute(worker, ref device, ref writer, ref reader);

            AssertPixels(Shared.ScanBitmapInternal, width, height);
            // Row 1 is an odd row, so these pixels show that the odd half-lines land in the right
            // place.
            for (int x = 0; x < 4; x++)
                Assert.Equal(TestScanner.Pattern(x, 1)[0], Shared.ScanBitmapInternal.GetPixel(x, 1).R);
        }

        [Fact]
        public void A1200DpiImageBuiltInTwoPartsMatchesTheLines()
        {
            int width = Shared.getWidth(1200);
            int height = 6;
            // The true flag makes the lines the same way as the 1200 DPI Attach above.
            byte[] lines = TestScanner.Lines(width, height, TestScanner.Pattern, true);
            Shared.ClearBitmap(1200, height);
            // The first part is two rows' worth of bytes plus 100, so it ends partway through a
            // line.
            List<byte> received = new List<byte>(lines.Take(width * 3 * 2 + 100));

            // The false flag marks this update as not the last, and the true one below marks the
            // final update.
            Shared.UpdateScanImage1200DPI(received, 1200, false, height);
            received.AddRange(lines.Skip(received.Count));
            Shared.UpdateScanImage1200DPI(received, 1200, true, height);

            // Every row counts as processed exactly once across the two calls.
            Assert.Equal(height, Shared.ScanBitmapRowsProcessed);
            AssertPixels(Shared.ScanBitmapInternal, width, height);
            Assert.Equal(TestScanner.Pattern(1, 5)[1], Shared.ScanBitmapInternal.GetPixel(1, 5).G);
        }

        [Fact]
        public void AShortBulkReadAddsOnlyTheBytesItRead()
        {
            // The device has no image bytes, so the reader's loop stops at its first empty piece
            // with a transfer length of 0.
            TestScanner.AttachBytes(new byte[0]);
            UsbEndpointWriter writer;
            UsbEndpointReader reader;
            TestScanner.Open(out writer, out reader);
            Shared.bytesRead = new List<byte>();

            // Asks for 512 bytes but receives none; bytesRead must not grow by the buffer's full
            // size.
            Shared.USBReadTransferEx(ref reader, 512);

            Assert.Empty(Shared.bytesRead);
        }

        [Fact]
        public void QualityModeScansAtTheNextDpiAndHalvesTheImage()
        {
            // The image is uniform, so halving it cannot change the colour of any pixel.
            TestScanner.Attach(Shared.getWidth(600), Shared.getHeight(600), (x, y) => new byte[] { 200, 100, 50 });
            Settings.Default.Mode = "Quality";
            Settings.Default.Resolution = "300 DPI";
            MainForm form = Reach.Create();
            TestScanner.ListenToProgressOnly();
            BackgroundWorker worker = Reach.Get<BackgroundWorker>(form, "backgroundWorker1");
            Reach.Set(form, "CurrentTask", MainForm.BackgroundWorkerTasks.Scan);

            Reach.Call(form, "backgroundWorker1_DoWork", worker, new DoWorkEventArgs(null));

            // In Quality mode at 300 DPI, the scan runs at 600 DPI and the result has half the 600
            // DPI width and height.
            Assert.Equal(new Size(5100 / 2, Shared.getHeight(600) / 2), Shared.ScanBitmap.Size);
            Assert.Equal(300f, Shared.ScanBitmap.HorizontalResolution);
            Color c = Shared.ScanBitmap.GetPixel(100, 5);
            Assert.Equal(Color.FromArgb(200, 100, 50), c);
            form.Dispose();
        }

        [Fact]
        public void StopDuringTheReadAbortsTheScanAndOffersNoSave()
        {
            TestScanner.Attach(Shared.getWidth(300), Shared.getHeight(300), TestScanner.Pattern);
            Settings.Default.Mode = "Speed";
            Settings.Default.Resolution = "300 DPI";
            MainForm form = Reach.Create();
            BackgroundWorker worker = Reach.Get<BackgroundWorker>(form, "backgroundWorker1");
            TestScanner.ListenToProgressOnly();
            // Stop is pressed once the 300 DPI read has begun.
            BaseScan.ProgressChanged += e => { if (e.Status() > 30 && !Common.Calibrating) worker.CancelAsync(); };
            Reach.Set(form, "CurrentTask", MainForm.BackgroundWorkerTasks.Scan);

            // The handler runs on the test thread, and the progress callback cancels the worker
            // from inside the read.
            Reach.Call(form, "backgroundWorker1_DoWork", worker, new DoWorkEventArgs(null));
            Application.DoEvents();

            // A stopped scan reports -1 and never reaches 100.
            Assert.Contains(-1f, TestScanner.Progress);
            Assert.DoesNotContain(100f, TestScanner.Progress);
            // After a stop, Record stays disabled and the canvas has no image to save.
            Assert.False(Reach.Get<ToolStripMenuItem>(form, "mnuRecord").Enabled);
            Assert.Null(form.scanCanvas1.BackgroundImage);
            form.Dispose();
        }

        [Fact]
        public void ScanWithNoScannerAttachedShowsTheConnectionError()
        {
            // With no device attached, every attempt to open the scanner fails.
            TestScanner.Detach();
            Settings.Default.AutoRepeat = "(Disabled)";
            Settings.Default.Mode = "Speed";
            Settings.Default.Resolution = "1200 DPI";
            // An old 1200 DPI calibration date makes a 1200 DPI scan ask for calibration before it
            // tries the device.
            Settings.Default.Last1200DPICalibration = new DateTime(1753, 1, 1);
            MainForm form = Reach.Create();
            Control error = Reach.Get<Control>(form, "ucError");

            Reach.Call(form, "mnuScan_Click", form, EventArgs.Empty);
            // Continue dismisses the prompt, and a 300 DPI scan then gets as far as the device.
            Assert.Equal("Calibration Required", Reach.Get<Label>(error, "lblHeader").Text);
            Reach.Call(form, "Error_ContinueClicked", error, EventArgs.Empty);
            Settings.Default.Resolution = "300 DPI";
            Reach.Call(form, "mnuScan_Click", form, EventArgs.Empty);

            Assert.True(error.Visible);
            Assert.Equal("Error connecting to device", Reach.Get<Label>(error, "lblHeader").Text);

            // Reset Device finds no device either.
            Reach.Call(form, "Error_ContinueClicked", error, EventArgs.Empty);
            Reach.Call(form, "resetDeviceToolStripMenuItem_Click", form, EventArgs.Empty);
            // The error panel stays in view after Reset Device.
            Assert.True(error.Visible);

            // A calibration that finds no device leaves the resolution as it was before.
            Reach.Call(form, "mnuCalibrate100_Click", form, EventArgs.Empty);
            // mnuCalibrate100_Click starts the worker asynchronously, so the loop pumps messages
            // until it has finished and its completion has run.
            while (Reach.Get<BackgroundWorker>(form, "backgroundWorker1").IsBusy)
                Application.DoEvents();
            Assert.Equal("300 DPI", Settings.Default.Resolution);
            form.Dispose();
        }
    }
}

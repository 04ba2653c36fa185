/*
 * Integration and unit tests for calibration against a simulated scanner and the app's settings.
 * The sweep tests attach a TestScanner that returns a fixed colour, open its endpoints, run
 * CalibrateGeneric.Execute, and then read the results back from Settings.Default and from a
 * freshly loaded CalibrationValues. The stop test drives the main form's worker handler directly.
 * The remaining tests call setScores and the two linear-regression fits on hand-built
 * CalibrationValues, with a two-column bitmap as the scan width. Settings.Default and
 * Common.Calibrating are static, so the constructor and Dispose reset them around each test.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using LibUsbDotNet;
using TorvaRo.Properties;
using TorvaRo.Scanner;
using TorvaRo.Scanner.Beta;
using Xunit;

namespace TorvaRo.Tests
{
    public class CalibrationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so these values are written back into the
        /// shared Settings.Default before every test. The sweep expectations below depend on them:
        /// a 100 to 9000 black range and two calibration points per colour.
        /// </summary>
        public CalibrationTests()
        {
            Settings.Default.PageHeight100DPI = 0.05;
            Settings.Default.BlackCalPoints = 2;
            Settings.Default.WhiteCalPoints = 2;
            Settings.Default.BlackCal100Min = 100;
            Settings.Default.BlackCal100Max = 9000;
            Settings.Default.DebugOutput = false;
        }

        /// <summary>
        /// Runs after each test so that no test leaves calibration mode switched on or a scanner
        /// attached for the next one.
        /// </summary>
        public void Dispose()
        {
            Common.Calibrating = false;
            TestScanner.Detach();
        }

        [Fact]
        public void CalibrationStoresTheValuesThatLaterScansLoad()
        {
            // Every column scores 40, inside the black window, so each guess of the sweep counts.
            TestScanner.Attach(Shared.getWidth(100), Shared.getHeight(100), (x, y) => new byte[] { 40, 40, 40 });
            // Clearing the stored zeros means the list checked after Execute can only have come
            // from this calibration.
            Settings.Default.RedZero100DPI = null;
            MainForm form = Reach.Create();
            TestScanner.ListenToProgressOnly();
            UsbEndpointWriter writer;
            UsbEndpointReader reader;
            IUsbDevice device = TestScanner.Open(out writer, out reader);
            // The temp folder can still hold CSV files from earlier runs, so the test counts only
            // the files this calibration adds.
            int csvBefore = Directory.GetFiles(Path.GetTempPath(), "RENTELIO_RootScannner_Cal_100_*.csv").Length;
            Common.Calibrating = true;

            CalibrateGeneric.Execute(25, 100, form, TestScanner.Worker(), device, writer, reader, 100);

            ArrayList stored = Settings.Default.RedZero100DPI;
            // The stored list has one entry per 1200 DPI column, even though the calibration ran
            // at 100 DPI.
            Assert.Equal(Shared.getWidth(1200), stored.Count);
            CalibrationValues loaded = new CalibrationValues(100);
            Assert.Equal(stored.ToArray(typeof(ushort)), loaded.RedZeros);
            Assert.Equal(Settings.Default.BlueSpan100DPI.ToArray(typeof(ushort)), loaded.BlueSpans);
            // The sweep range is narrowed to the guesses that scored inside the window: 100 and 4550.
            Assert.Equal(100, Settings.Default.BlackCal100Min);
            // 4550 is 100 plus half of the 8900-wide range between 100 and 9000.
            Assert.Equal(4550, Settings.Default.BlackCal100Max);
            // With two points per sweep, the test expects exactly two new CSV files.
            Assert.Equal(2, Directory.GetFiles(Path.GetTempPath(), "RENTELIO_RootScannner_Cal_100_*.csv").Length - csvBefore);
            form.Dispose();
        }

        [Fact]
        public void ASweepWithNoUsableGuessKeepsTheRange()
        {
            // Every column scores 200, outside the black window, so no guess counts.
            TestScanner.Attach(Shared.getWidth(100), Shared.getHeight(100), (x, y) => new byte[] { 200, 200, 200 });
            MainForm form = Reach.Create();
            TestScanner.ListenToProgressOnly();
            UsbEndpointWriter writer;
            UsbEndpointReader reader;
            IUsbDevice device = TestScanner.Open(out writer, out reader);
            Common.Calibrating = true;

            CalibrateGeneric.Execute(25, 100, form, TestScanner.Worker(), device, writer, reader, 100);

            // No guess scored inside the window, so the range stays at the constructor's 100 and
            // 9000.
            Assert.Equal(100, Settings.Default.BlackCal100Min);
            Assert.Equal(9000, Settings.Default.BlackCal100Max);
            form.Dispose();
        }

        [Fact]
        public void AStoppedCalibrationShowsTheErrorAndRestoresTheResolution()
        {
            TestScanner.Attach(Shared.getWidth(100), Shared.getHeight(100), (x, y) => new byte[] { 40, 40, 40 });
            Settings.Default.Resolution = "300 DPI";
            MainForm form = Reach.Create();
            TestScanner.ListenToProgressOnly();
            BackgroundWorker worker = Reach.Get<BackgroundWorker>(form, "backgroundWorker1");
            // What mnuCalibrate100_Click sets before it starts the worker, which Stop then cancels.
            Reach.Set(form, "CalibrateAllResolutions", false);
            Reach.Set(form, "postCalibrateRes", Settings.Default.Resolution);
            Settings.Default.Resolution = "100 DPI";
            Reach.Set(form, "CurrentTask", MainForm.BackgroundWorkerTasks.Calibrate);
            // Cancelling before DoWork runs means the cancellation is already pending when
            // calibration starts.
            worker.CancelAsync();

            // Calling the handler directly runs the whole task on the test thread and returns only
            // when it has finished.
            Reach.Call(form, "backgroundWorker1_DoWork", worker, new DoWorkEventArgs(null));
            // Processes the window messages queued during the task, so that UI changes posted to
            // the message loop are in place before the asserts run.
            System.Windows.Forms.Application.DoEvents();

            // The resolution saved in postCalibrateRes replaces the 100 DPI used for calibration.
            Assert.Equal("300 DPI", Settings.Default.Resolution);
            Assert.Equal("Home Position Not Found!", Reach.Get<System.Windows.Forms.Label>(Reach.Get<object>(form, "ucError"), "lblHeader").Text);
            form.Dispose();
        }

        [Fact]
        public void ScoresAreTheColumnMeansOfEachColour()
        {
            // Column 2 is never set, so it keeps the new bitmap's zero colour and must score 0.
            Bitmap bitmap = new Bitmap(3, 2);
            bitmap.SetPixel(0, 0, Color.FromArgb(10, 20, 30));
            bitmap.SetPixel(0, 1, Color.FromArgb(30, 40, 50));
            bitmap.SetPixel(1, 0, Color.FromArgb(255, 0, 1));
            bitmap.SetPixel(1, 1, Color.FromArgb(255, 0, 2));
            CalibrationValues values = new CalibrationValues(true, 100);

            values.setScores(bitmap, 100);

            // Column 0's red is (10 + 30) / 2 = 20, and column 1's is 255 in both rows.
            Assert.Equal(new[] { 20.0, 255.0, 0.0 }, new[] { values.RedBlackScores[0], values.RedBlackScores[1], values.RedBlackScores[2] });
            Assert.Equal(new[] { 30.0, 0.0 }, new[] { values.GreenBlackScores[0], values.GreenWhiteScores[1] });
            // The black and white arrays receive the same means: column 0's blue is (30 + 50) / 2
            // = 40, and column 1's is (1 + 2) / 2 = 1.5.
            Assert.Equal(new[] { 40.0, 1.5 }, new[] { values.BlueWhiteScores[0], values.BlueBlackScores[1] });
        }

        /// <summary>
        /// Builds one sweep step. Every zero and gain is set to aValue, and all six score arrays
        /// get the same two column scores, so the black and white fits read identical data.
        /// </summary>
        private static CalibrationValues Scan(ushort aValue, double aScoreColumn0, double aScoreColumn1)
        {
            CalibrationValues scan = new CalibrationValues(true, 100);
            scan.ResetCalibrationZeros(aValue);
            scan.ResetCalibrationGains(aValue);
            foreach (double[] scores in new[] { scan.RedBlackScores, scan.GreenBlackScores, scan.BlueBlackScores, scan.RedWhiteScores, scan.GreenWhiteScores, scan.BlueWhiteScores })
            {
                scores[0] = aScoreColumn0;
                scores[1] = aScoreColumn1;
            }
            return scan;
        }

        [Fact]
        public void FitsUseOnlyTheScansWhoseScoresFallInsideTheirWindows()
        {
            // Reflection puts a 2 by 1 bitmap into the private static lastBitmap field before the
            // fits run. Its width matches the two scored columns.
            typeof(CalibrateGeneric).GetField("lastBitmap", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Bitmap(2, 1));
            // Column 0 lies on value = 100 * score - 2000 throughout; in column 1 the first scan
            // lies off that line, and only the windows keep it out of the fit.
            CalibrationValues[] black = { Scan(1000, 30, 10), Scan(2000, 40, 40), Scan(3000, 50, 50), Scan(4000, 60, 64) };
            // Column 0 lies on value = 100 * score - 2000, which gives 100 * 50 - 2000 = 3000 at
            // the target score of 50.
            CalibrationValues zeros = CalibrateGeneric.FixZeroLinReg(black, 50, 100);
            Assert.Equal(3000, zeros.RedZeros[0]);
            Assert.Equal(3000, zeros.GreenZeros[1]);
            // After the zero fit, the spans are expected to stay at 1000, the value the first scan
            // was given.
            Assert.Equal(1000, zeros.BlueSpans[0]);

            CalibrationValues[] white = { Scan(1000, 30, 10), Scan(2000, 40, 40), Scan(3000, 50, 50), Scan(25000, 270, 245) };
            // Every column 0 scan, including the 270 to 25000 one, lies on the same line, so any
            // subset gives 100 * 45 - 2000 = 2500 at the target of 45.
            CalibrationValues spans = CalibrateGeneric.FixWhiteLinReg(white, 45, 100);
            Assert.Equal(2500, spans.RedSpans[0]);
            Assert.Equal(2500, spans.BlueSpans[1]);
            // After the white fit, the zeros are expected to stay at 1000, the first scan's value.
            Assert.Equal(1000, spans.GreenZeros[0]);
        }

        [Fact]
        public void ColumnsWithoutAFitKeepTheStoredValues()
        {
            typeof(CalibrateGeneric).GetField("lastBitmap", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Bitmap(2, 1));
            // The stored lists hold values that no scan produces, so the results show whether the
            // fits kept them.
            Settings.Default.RedZero100DPI = new ArrayList { 1234, 1234 };
            Settings.Default.RedSpan100DPI = new ArrayList { 4321, 4321 };
            // Column 0 has one scan inside each window; column 1 none inside the black one and
            // one inside the white one.
            CalibrationValues[] scans = { Scan(1000, 40, 10), Scan(2000, 250, 70) };

            // A single point cannot fix a line, so neither column gets a fitted zero and both keep
            // 1234.
            CalibrationValues zeros = CalibrateGeneric.FixZeroLinReg(scans, 50, 100);
            Assert.Equal(new ushort[] { 1234, 1234 }, new[] { zeros.RedZeros[0], zeros.RedZeros[1] });
            // With at most one scan inside the white window per column, both spans stay at the
            // stored 4321.
            CalibrationValues spans = CalibrateGeneric.FixWhiteLinReg(scans, 230, 100);
            Assert.Equal(new ushort[] { 4321, 4321 }, new[] { spans.RedSpans[0], spans.RedSpans[1] });
        }
    }
}

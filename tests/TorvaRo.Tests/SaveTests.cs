/*
 * Tests for saving scans. The constructor points the output folder at a fresh temp directory and
 * supplies a 40 by 30 scan bitmap. The form tests then call the main form's private menu and panel
 * handlers through Reach and inspect the files written. Further tests check the raw bytes of AVI
 * files from AVIWriter and from an auto-repeat save, and step an AutoRepeat countdown by moving
 * its StartTime back instead of waiting.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using TorvaRo.Controls;
using TorvaRo.Libraries;
using TorvaRo.Properties;
using TorvaRo.Scanner;
using Xunit;

namespace TorvaRo.Tests
{
    public class SaveTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives every test instance its own empty folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "torvaro-save-" + Guid.NewGuid());

        public SaveTests()
        {
            Directory.CreateDirectory(folder);
            Settings.Default.AutoRepeatOutputFolder = folder;
            Settings.Default.ImageFormat = "PNG";
            // A known scan size lets the tests check the dimensions of the saved images.
            Shared.ScanBitmap = new Bitmap(40, 30);
        }

        public void Dispose()
        {
            // The recursive delete also removes every file the test saved.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void IncrementingNumberTakesTheFirstUnusedOne()
        {
            Settings.Default.PromptForFilename = "Incrementing #";
            Settings.Default.AutoRepeatFilenamePrefix = "Root";
            // An existing Root1.png forces the numbering to start from 2.
            File.WriteAllText(Path.Combine(folder, "Root1.png"), "");
            MainForm form = Reach.Create();

            Reach.Call(form, "mnuRecord_Click", null, EventArgs.Empty);
            Reach.Call(form, "mnuRecord_Click", null, EventArgs.Empty);

            // Root1 was already taken, so the first save becomes Root2 and holds the 40 by 30
            // scan.
            Assert.Equal(new Size(40, 30), Image.FromFile(Path.Combine(folder, "Root2.png")).Size);
            Assert.True(File.Exists(Path.Combine(folder, "Root3.png")));
            form.Dispose();
        }

        [Fact]
        public void IcapNameIsBuiltFromThePanelsChoices()
        {
            Settings.Default.PromptForFilename = "ICAP Convention";
            Settings.Default.ICAP_Project = "Field";
            Settings.Default.ICAP_User = "Ann";
            Settings.Default.ICAP_Tube = 3;
            Settings.Default.ICAP_Window = 12;
            Settings.Default.ICAP_Session = 7;
            MainForm form = Reach.Create();

            Reach.Call(form, "mnuRecord_Click", null, EventArgs.Empty);
            // In ICAP mode, Record only shows the naming panel, and Continue does the saving.
            SelectFilename panel = Reach.Get<SelectFilename>(form, "selectFilename1");
            Assert.True(panel.Visible);
            Reach.Call(panel, "btnContinue_Click", null, EventArgs.Empty);

            string saved = Path.GetFileName(Assert.Single(Directory.GetFiles(folder)));
            // Tube 3 becomes T3, window 12 becomes L12, and session 7 and user Ann come at the
            // end. The timestamp parts change on each run, so the pattern matches them only as
            // digits.
            Assert.Matches(new Regex(@"^Field_T3_L12_\d\d\.\d\d\.\d\d_\d{6}_7_Ann\.png$"), saved);
            // Continuing also adds the chosen project to the saved project list.
            Assert.Contains("Field", Settings.Default.ICAP_Projects.ToArray());
            form.Dispose();
        }

        [Fact]
        public void IcapAbortSavesNothing()
        {
            Settings.Default.PromptForFilename = "ICAP Convention";
            MainForm form = Reach.Create();

            Reach.Call(form, "mnuRecord_Click", null, EventArgs.Empty);
            // Abort hides the panel without writing anything.
            Reach.Call(Reach.Get<SelectFilename>(form, "selectFilename1"), "btnAbort_Click", null, EventArgs.Empty);

            Assert.Empty(Directory.GetFiles(folder));
            Assert.False(Reach.Get<SelectFilename>(form, "selectFilename1").Visible);
            form.Dispose();
        }

        [Fact]
        public void AviOpenedTwiceHoldsBothFramesAtTheOpenedSize()
        {
            string file = Path.Combine(folder, "run.avi");
            Bitmap first = new Bitmap(5, 4);
            first.SetPixel(0, 0, Color.FromArgb(10, 20, 30));
            Bitmap second = new Bitmap(5, 4);
            second.SetPixel(0, 0, Color.FromArgb(40, 50, 60));
            foreach (Bitmap frame in new[] { first, second })
            {
                AVIWriter writer = new AVIWriter("wmv3");
                // Each open asks for one row fewer than the bitmap has, so the frames are 5 by 3.
                writer.Open(file, frame.Width, frame.Height - 1);
                writer.AddFrame(frame);
                writer.Close();
            }

            byte[] avi = File.ReadAllBytes(file);
            Assert.Equal("RIFF", Encoding.ASCII.GetString(avi, 0, 4));
            // The RIFF size counts everything after its own eight-byte header.
            Assert.Equal(avi.Length - 8, BitConverter.ToInt32(avi, 4));
            // The second open added to the file instead of replacing it: byte 48 holds a frame
            // count of 2.
            Assert.Equal(2, BitConverter.ToInt32(avi, 48));
            Assert.Equal(5, BitConverter.ToInt32(avi, 176));
            Assert.Equal(3, BitConverter.ToInt32(avi, 180));
            // Frames of 3 rows of 16 bytes follow 'movi', each stored bottom row first.
            int frameSize = 16 * 3;
            // A 5-pixel row takes 15 bytes and is padded to 16. The first frame's data starts at
            // 232, after the 00db tag and its four-byte length.
            Assert.Equal("00db", Encoding.ASCII.GetString(avi, 224, 4));
            // Row 0 is stored last, 32 bytes in, with its colour written as blue, green, red.
            Assert.Equal(new byte[] { 30, 20, 10 }, new[] { avi[232 + 32], avi[233 + 32], avi[234 + 32] });
            // The second frame starts one 48-byte frame and one 8-byte chunk header after the
            // first.
            int secondFrame = 232 + frameSize + 8;
            Assert.Equal(new byte[] { 60, 50, 40 }, new[] { avi[secondFrame + 32], avi[secondFrame + 33], avi[secondFrame + 34] });
            Assert.Equal("idx1", Encoding.ASCII.GetString(avi, secondFrame + frameSize, 4));
            // The index after the last frame has 32 bytes, 16 per frame.
            Assert.Equal(32, BitConverter.ToInt32(avi, secondFrame + frameSize + 4));
        }

        [Fact]
        public void AutoRepeatAviHoldsTheWholeScan()
        {
            Settings.Default.PromptForFilename = "Incrementing #";
            Settings.Default.AutoRepeatFilenamePrefix = "Run";
            Settings.Default.ImageFormat = "AVI";
            Settings.Default.AutoRepeatVideoFileName = string.Empty;
            MainForm form = Reach.Create();
            // Turning auto-repeat on makes Record use the auto-repeat path, which writes the AVI.
            Reach.Get<AutoRepeat>(form, "autoRepeat1").Enabled = true;

            Reach.Call(form, "mnuRecord_Click", null, EventArgs.Empty);

            // The file carries the format name in upper case and holds one frame of the full 40 by
            // 30 scan.
            byte[] avi = File.ReadAllBytes(Path.Combine(folder, "Run1.AVI"));
            Assert.Equal(new[] { 40, 30 }, new[] { BitConverter.ToInt32(avi, 176), BitConverter.ToInt32(avi, 180) });
            Assert.Equal(1, BitConverter.ToInt32(avi, 48));
            form.Dispose();
        }

        [Fact]
        public void AutoRepeatRaisesTimeElapsedOncePerIntervalAndNotWhilePaused()
        {
            AutoRepeat countdown = new AutoRepeat();
            int raised = 0;
            countdown.TimeElapsed += (s, e) => raised++;
            // Despite its name, the interval is given in ticks; here it is 10 seconds.
            countdown.MinutesRemaining = TimeSpan.FromSeconds(10).Ticks;
            countdown.Paused = false;

            // Five seconds into a ten-second interval, nothing is raised.
            countdown.StartTime = DateTime.Now.AddSeconds(-5);
            countdown.UpdateCountdown();
            Assert.Equal(0, raised);

            // Once 11 seconds have passed, the event is raised once, and the second update
            // straight after does not raise it again.
            countdown.StartTime = DateTime.Now.AddSeconds(-11);
            countdown.UpdateCountdown();
            countdown.UpdateCountdown();
            Assert.Equal(1, raised);

            // While paused, an elapsed interval raises nothing.
            countdown.Paused = true;
            countdown.StartTime = DateTime.Now.AddSeconds(-11);
            countdown.UpdateCountdown();
            Assert.Equal(1, raised);

            // Unpausing with the start still 11 seconds back lets the very next update raise the
            // event.
            countdown.Paused = false;
            countdown.UpdateCountdown();
            Assert.Equal(2, raised);

            // A disabled countdown raises nothing, even with the interval elapsed.
            countdown.Enabled = false;
            countdown.StartTime = DateTime.Now.AddSeconds(-11);
            countdown.UpdateCountdown();
            Assert.Equal(2, raised);
        }
    }
}

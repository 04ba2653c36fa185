/*
 * Calibrates per-column black zeros and white spans for one resolution and saves them to
 * application settings. ExecuteEx drives the work: a warm-up scan, then a black sweep with rising
 * zero guesses and a white sweep with falling gain guesses. Each sweep's zeros or spans are
 * regressed per column and channel to hit a target score. Every scan goes through Scan, which
 * keeps a clone of the scanned bitmap whose width sizes the regressions, so Scan must run before
 * them. resetScanner reopens the USB device on its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using LibUsbDotNet;
using System.IO;
using TorvaRo.Utils;
using LibUsbDotNet.Main;
using TorvaRo.Properties;


namespace TorvaRo.Scanner.Beta
{
    class CalibrateGeneric
    {
        /// <summary>
        /// Clone of the bitmap from the latest Scan call. Its Width sets how many columns both
        /// regressions process, and each scan disposes and replaces it.
        /// </summary>
        private static Bitmap lastBitmap = null;
        /// <summary>
        /// For each black-sweep scan, this counts the pixel columns whose red black score fell
        /// inside the 32..64 window. FixZeroLinReg sizes and fills it, and the range narrowing in
        /// ExecuteEx reads it. The blue and green arrays below hold the same counts for their
        /// channels.
        /// </summary>
        private static int[] RedZeroCalValsFromScan;
        private static int[] BlueZeroCalValsFromScan;
        private static int[] GreenZeroCalValsFromScan;
         /// <summary>
         /// Resets and reopens the scanner, handing the new device, reader and writer back through
         /// the ref parameters. A reset failure is only logged, since the device may already be
         /// gone. The handle is then dropped and the method waits 500 ms before polling.
         /// </summary>
         public static void resetScanner(ref IUsbDevice aDevice, ref UsbEndpointWriter aWriter, ref UsbEndpointReader aReader)
          {
            try
            {
              //In the case that we have an old scanner we need to reset the device 
              aDevice.ResetDevice();
            }
            catch (Exception ex)
            {
              //Device is already dead.
              Debug.Print("Scanner not ready.");
            }

            aDevice = null;
            Thread.Sleep(500);

            // Set up the sensor and open it. 
            UsbDeviceFinder sensorFinder = new UsbDeviceFinder(1193, 0x2ACF);
            // Polls every 250 ms with no attempt limit, so the method returns only once a device
            // matching the finder opens as an IUsbDevice. A device that opens but fails the cast
            // gives null and keeps the loop going.
            while (aDevice == null)
            {
              UsbDevice d = UsbDevice.OpenUsbDevice(sensorFinder);
              aDevice = d as IUsbDevice;
              Thread.Sleep(250);
            }

            // Select configuration #1
            aDevice.SetConfiguration(1);

            // Claim interface #0.
            aDevice.ClaimInterface(0);

            // Reads come from endpoint 1 with a 512-byte buffer and writes go to bulk endpoint 2.
            // The first two active endpoints are then flushed so nothing pending from before the
            // reset is read.
            aReader = aDevice.OpenEndpointReader(ReadEndpointID.Ep01, 512);
            aWriter = aDevice.OpenEndpointWriter(LibUsbDotNet.Main.WriteEndpointID.Ep02, EndpointType.Bulk);

            aDevice.ActiveEndpoints[0].Flush();
            aDevice.ActiveEndpoints[1].Flush();
          }

         /// <summary>
         /// Runs one full scan at aDpi with aCalVals applied, using the matching scanner class.
         /// 1200, 600 and 300 have their own classes, and any other value is scanned at 100. The
         /// device, writer and reader parameters are not ref here, so a handle replaced through the
         /// inner ref calls does not reach the caller. aGuess appears only in the debug file name.
         /// </summary>
         public static void Scan(bool setScores, CalibrationValues aCalVals, BackgroundWorker backgroundWorker, IUsbDevice aDevice, UsbEndpointWriter aWriter, UsbEndpointReader aReader, int aDpi, int aGuess)
         {
           if (aDpi == 1200)
           {
             Scan1200DPI.CalVals = aCalVals;
             Common.ExecuteInit(backgroundWorker, ref  aDevice, ref  aWriter, ref  aReader, true);
             Scan1200DPI.Execute(1200, backgroundWorker, ref  aDevice, ref  aWriter, ref  aReader);
           }
           else if (aDpi == 600)
           {
             Scan600DPI.CalVals = aCalVals;
             Common.ExecuteInit(backgroundWorker, ref  aDevice, ref  aWriter, ref  aReader, true);
             Scan600DPI.Execute(600, backgroundWorker, ref  aDevice, ref  aWriter, ref  aReader);
           }
           else if (aDpi == 300)
           {
             Scan300DPI.CalVals = aCalVals;
             Common.ExecuteInit(backgroundWorker, ref  aDevice, ref  aWriter, ref  aReader, true);
             Scan300DPI.Execute(300, backgroundWorker, ref  aDevice, ref  aWriter, ref  aReader);         
           }
           else
           {
             Scan100DPI.CalVals = aCalVals;
             Common.ExecuteInit(backgroundWorker, ref aDevice, ref aWriter, ref aReader, true);
             Scan100DPI.Execute(100, backgroundWorker, ref aDevice, ref aWriter, ref aReader);
           }

           // The clone is kept separate from Shared.ScanBitmapInternal. The previous clone is
           // disposed first, so only one is held at a time.
           if (lastBitmap != null) lastBitmap.Dispose();
           lastBitmap = (Bitmap)Shared.ScanBitmapInternal.Clone();

           if (Settings.Default.DebugOutput)
           {
             // With debug output on, each calibration image is saved as a BMP named with the DPI,
             // guess, both offsets and a tick count, so images from one sweep get distinct names.
             string path = Path.Combine(Settings.Default.AutoRepeatOutputFolder, "CAL_" + aDpi + "_calval" + aGuess + "_bo" + aCalVals.blackOffset + "_wo" + aCalVals.whiteOffset + "_" + DateTime.Now.Ticks + ".bmp");
             lastBitmap.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);

           }

           // Only the sweep scans pass true. The warm-up scan and the scans that apply fitted
           // values leave the scores untouched.
           if (setScores)
           {    
               aCalVals.setScores(lastBitmap, aDpi);
           }

           // ExecuteInit runs again after scoring, so every Scan call ends with it as well as
           // starting with it.
           Common.ExecuteInit(backgroundWorker, ref  aDevice, ref  aWriter, ref  aReader, true);
         }

        /// <summary>
        /// Runs the full calibration with aResetBlack set to true for every black-sweep scan.
        /// </summary>
        public static void Execute(int initialProgress, int finalProgress, MainForm aForm, BackgroundWorker backgroundWorker, IUsbDevice aDevice, UsbEndpointWriter aWriter, UsbEndpointReader aReader, int aDpi)
        {
            ExecuteEx(true, initialProgress, finalProgress, aForm, backgroundWorker, aDevice, aWriter, aReader, aDpi);
        }


        /// <summary>
        /// Performs the whole calibration for aDpi and stores the result in settings. aResetBlack
        /// goes only to the constructor of each black-sweep scan's CalibrationValues. Settings
        /// changed along the way are persisted only by the Save at the end.
        /// </summary>
        public static void ExecuteEx(bool aResetBlack, int initialProgress, int finalProgress, MainForm aForm, BackgroundWorker backgroundWorker, IUsbDevice aDevice, UsbEndpointWriter aWriter, UsbEndpointReader aReader, int aDpi)
        {
          float myprogress = initialProgress;
          // Progress is spread evenly over the sweep scans. Example: initialProgress 20 with 10
          // white and 10 black points gives 80 / 20 = 4 per scan, reaching 100 after the last
          // white scan. finalProgress is shown only at the end.
          float myscale = (100f - initialProgress) / (Settings.Default.WhiteCalPoints + Settings.Default.BlackCalPoints);
          aForm.UpdateProgress("Calibrating @ " + aDpi + " DPI", "Getting ready...", (int)myprogress);

          CalibrationValues calVals = new CalibrationValues(true, aDpi);

          //try to scan, but it might crash so wrap this in a try catch.  This is a quick scan to get the array lengths
          try
          {
            // A failure here is ignored so calibration goes on. When this scan succeeds it sets
            // lastBitmap, whose width the regressions later read.
            Scan(false, calVals, backgroundWorker, aDevice, aWriter, aReader, aDpi, 0);
          }
          catch 
          {}

          CalibrationValues black = new CalibrationValues(true, aDpi);
          CalibrationValues white;

          //Calibrate black
          int numBlackScans = Settings.Default.BlackCalPoints;
          // The white sweep count comes from WhiteCalPoints, the count the progress scale above
          // is shared over.
          int numWhiteScans = Settings.Default.WhiteCalPoints;

          // The black sweep runs with IntegratedLamp false. The white sweep below sets it to true,
          // and the final Save stores that value.
          Settings.Default.IntegratedLamp = false;

          CalibrationValues[] scans = new CalibrationValues[numBlackScans];

          float startData = 0;
          float endData = 0;

          // Any DPI other than these four leaves the range at 0..0, so every black guess is 0.
          if (aDpi == 100)
          {
            startData = Settings.Default.BlackCal100Min;
            endData = Settings.Default.BlackCal100Max;
          }
          else if (aDpi == 300)
          {
            startData = Settings.Default.BlackCal300Min;
            endData = Settings.Default.BlackCal300Max;
          }
          else if (aDpi == 600)
          {
            startData = Settings.Default.BlackCal600Min;
            endData = Settings.Default.BlackCal600Max;
          }
          else if (aDpi == 1200)
          {
            startData = Settings.Default.BlackCal1200Min;
            endData = Settings.Default.BlackCal1200Max;
          }

          // Guesses start at startData and climb by step without reaching endData. Example:
          // 100..9000 over 10 scans gives step 890 and guesses 100, 990, ..., 8110.
          float step = (endData - startData) / scans.Length;
          ushort guess;

          for (int i = 0; i < scans.Length; i++)
          {
            myprogress += myscale;
            aForm.UpdateProgress("Calibrating @ " + aDpi + " DPI", "Scan " + (i + 1) +" of " + (numBlackScans+numWhiteScans) + "...", (int)myprogress);

            scans[i] = new CalibrationValues(aResetBlack, aDpi);

            // Later scans reuse the offsets that the first scan holds after its Scan call, so the
            // whole black sweep shares one pair.
            if (i > 0)
            {
              scans[i].blackOffset = scans[0].blackOffset;
              scans[i].whiteOffset = scans[0].whiteOffset;
            }

            // The float guess is truncated to ushort. The same value is passed to Scan for the
            // debug file name.
            guess = (ushort)(startData+step*i);
            scans[i].ResetCalibrationZeros(guess); 

            Scan(true, scans[i], backgroundWorker, aDevice, aWriter, aReader, aDpi, guess);
          }

          // Target 50 sits inside the 32..64 black score window that FixZeroLinReg regresses over.
          // This call also fills the per-scan hit counts read below.
          CalibrationValues blackZeroFixed = FixZeroLinReg(scans, 50, aDpi);


          // Runs only when the range still has the values 100..9000. It narrows the range to the
          // first and last guesses that produced usable columns in any channel and stores that for
          // the next run. When no two guesses did, the range is stored unchanged.
          if ((endData == 9000) && (startData == 100))
          {
            ushort realMin = 0;
            for (int i = 0; i < RedZeroCalValsFromScan.Length; i++)
            {
              int sum = RedZeroCalValsFromScan[i] + BlueZeroCalValsFromScan[i] + GreenZeroCalValsFromScan[i];
              if (sum > 0)
              {
                realMin = (ushort)(startData + step * i);
                break;
              }
            }

            ushort realMax = 0;
            
            // This loop stops before index 0, so when only the first guess had hits, realMax stays
            // 0 and the fallback below applies. The fallback also applies when no guess had any
            // hits. Example: hits from scan 2 to scan 6, with start 100 and step 890, give
            // 1880..5440.
            for (int i = RedZeroCalValsFromScan.Length-1; i > 0; i--)
            {
              int sum = RedZeroCalValsFromScan[i] + BlueZeroCalValsFromScan[i] + GreenZeroCalValsFromScan[i];
              if (sum > 0)
              {
                realMax = (ushort)(startData + step * i);
                break;
              }
            }

            if (realMax <= realMin)
            {
              realMin = (ushort)startData;
              realMax = (ushort)endData;
            }

            // The narrowed range goes into settings here but is persisted only by the Save at the
            // end of this method.
            startData = realMin;
            if (aDpi == 100)
            {
              Settings.Default.BlackCal100Min = (int)startData;
              Settings.Default.BlackCal100Max = realMax;
            }
            else if (aDpi == 300)
            {
              Settings.Default.BlackCal300Min = (int)startData;
              Settings.Default.BlackCal300Max = realMax;
            }
            else if (aDpi == 600)
            {
              Settings.Default.BlackCal600Min = (int)startData;
              Settings.Default.BlackCal600Max = realMax;
            }
            else if (aDpi == 1200)
            {
              Settings.Default.BlackCal1200Min = (int)startData;
              Settings.Default.BlackCal1200Max = realMax;
            }

          }

          // The final black values take the first scan's offsets and the fitted zeros. Their spans
          // stay as the constructor set them until the white fit replaces them.
          black.blackOffset = scans[0].blackOffset;
          black.whiteOffset = scans[0].whiteOffset;
          black.BlueZeros = blackZeroFixed.BlueZeros;
          black.RedZeros = blackZeroFixed.RedZeros;
          black.GreenZeros = blackZeroFixed.GreenZeros;

          // This scan applies the fitted zeros without scoring.
          Scan(false, black, backgroundWorker, aDevice, aWriter, aReader, aDpi, 0);


          // Writes every column's spans and zeros as one CSV row to a temp-folder file named with
          // the DPI and a tick count.
          string OutFile = System.IO.Path.GetTempPath();
          OutFile = System.IO.Path.Combine(OutFile, "RENTELIO_RootScannner_Cal_" + aDpi + "_" + DateTime.Now.Ticks.ToString() + "_step1_black.csv");
          StreamWriter dst = File.CreateText(OutFile);

          dst.WriteLine("Red_Span, Blue_Span, Green_Span, Red_Zero, Blue_Zero, Green_Zero");
          for (int i = 0; i < black.RedSpans.Length; i++)
          {
            dst.WriteLine(black.RedSpans[i] + ", " + black.BlueSpans[i] + ", " + black.GreenSpans[i] + "," + black.RedZeros[i] + ", " + black.BlueZeros[i] + ", " + black.GreenZeros[i]);
          }
          dst.Flush();
          dst.Close();


          // From here on black carries offsets of -1, including in its final scan after the white
          // fit.
          black.blackOffset = -1;
          black.whiteOffset = -1;


          Settings.Default.IntegratedLamp = true;

          //Calibrate white
          scans = new CalibrationValues[numWhiteScans];

          // Gain guesses fall from 63000 in equal steps and never reach 0. Example: 10 scans give
          // step 6300 and guesses 63000, 56700, ..., 6300.
          step = 63000f / scans.Length;
          float currentData = 63000;
          // zeroScan is scanned once with offsets of -1, and the offsets it holds afterwards are
          // copied into every white scan.
          CalibrationValues zeroScan = new CalibrationValues(true, aDpi);
          zeroScan.blackOffset = -1;
          zeroScan.whiteOffset = -1;
          Scan(false, zeroScan, backgroundWorker, aDevice, aWriter, aReader, aDpi, 0);


          for (int i = 0; i < scans.Length; i++)
          {
            myprogress += myscale;
            aForm.UpdateProgress("Calibrating @ " + aDpi + " DPI", "Scan " + (i +1+ numBlackScans) + " of " + (numBlackScans+numWhiteScans) + "...", (int)myprogress);
            scans[i] = new CalibrationValues(true, aDpi);
            scans[i].blackOffset = zeroScan.blackOffset;
            scans[i].whiteOffset = zeroScan.whiteOffset;

            // Each white scan carries the fitted black zeros, so only the gain guess changes
            // across the sweep.
            scans[i].BlueZeros = black.BlueZeros;
            scans[i].RedZeros = black.RedZeros;
            scans[i].GreenZeros = black.GreenZeros;

            guess = (ushort)(currentData - step * i);
            scans[i].ResetCalibrationGains(guess);
            Scan(true, scans[i], backgroundWorker, aDevice, aWriter, aReader, aDpi, guess);
          }

          // Target 230 sits inside the 25..245 white score window that FixWhiteLinReg regresses
          // over.
          CalibrationValues whiteSpanFixed = FixWhiteLinReg(scans, 230, aDpi);

          black.BlueSpans = whiteSpanFixed.BlueSpans;
          black.RedSpans = whiteSpanFixed.RedSpans;
          black.GreenSpans = whiteSpanFixed.GreenSpans;

          // A last unscored scan applies the fitted spans together with the fitted zeros before
          // the second CSV is written.
          Scan(false, black, backgroundWorker, aDevice, aWriter, aReader, aDpi, 0);

          OutFile = Path.Combine(Path.GetTempPath(), "RENTELIO_RootScannner_Cal_" + aDpi + "_" + DateTime.Now.Ticks.ToString() + "_step1_white.csv");
          dst = File.CreateText(OutFile);

          dst.WriteLine("Red_Span, Blue_Span, Green_Span, Red_Zero, Blue_Zero, Green_Zero");
          for (int i = 0; i < black.RedSpans.Length; i++)
          {
            dst.WriteLine(black.RedSpans[i] + ", " + black.BlueSpans[i] + ", " + black.GreenSpans[i] + "," + black.RedZeros[i] + ", " + black.BlueZeros[i] + ", " + black.GreenZeros[i]);
          }
          dst.Flush();
          dst.Close();



          // Values go to the slots for aDpi. As in Scan, any DPI other than 1200, 600 or 300 lands
          // in the 100 DPI slots.
          if (aDpi == 1200)
          {
            Settings.Default.RedSpan1200DPI = new ArrayList(black.RedSpans);
            Settings.Default.BlueSpan1200DPI = new ArrayList(black.BlueSpans);
            Settings.Default.GreenSpan1200DPI = new ArrayList(black.GreenSpans);

            Settings.Default.RedZero1200DPI = new ArrayList(black.RedZeros);
            Settings.Default.BlueZero1200DPI = new ArrayList(black.BlueZeros);
            Settings.Default.GreenZero1200DPI = new ArrayList(black.GreenZeros);
          }
          else if (aDpi == 600)
          {
            Settings.Default.RedSpan600DPI = new ArrayList(black.RedSpans);
            Settings.Default.BlueSpan600DPI = new ArrayList(black.BlueSpans);
            Settings.Default.GreenSpan600DPI = new ArrayList(black.GreenSpans);

            Settings.Default.RedZero600DPI = new ArrayList(black.RedZeros);
            Settings.Default.BlueZero600DPI = new ArrayList(black.BlueZeros);
            Settings.Default.GreenZero600DPI = new ArrayList(black.GreenZeros);
          }
          else if (aDpi == 300)
          {
            Settings.Default.RedSpan300DPI = new ArrayList(black.RedSpans);
            Settings.Default.BlueSpan300DPI = new ArrayList(black.BlueSpans);
            Settings.Default.GreenSpan300DPI = new ArrayList(black.GreenSpans);
            Settings.Default.RedZero300DPI = new ArrayList(black.RedZeros);
            Settings.Default.BlueZero300DPI = new ArrayList(black.BlueZeros);
            Settings.Default.GreenZero300DPI = new ArrayList(black.GreenZeros);
          }
          else
          {
            Settings.Default.RedSpan100DPI = new ArrayList(black.RedSpans);
            Settings.Default.BlueSpan100DPI = new ArrayList(black.BlueSpans);
            Settings.Default.GreenSpan100DPI = new ArrayList(black.GreenSpans);
            Settings.Default.RedZero100DPI = new ArrayList(black.RedZeros);
            Settings.Default.BlueZero100DPI = new ArrayList(black.BlueZeros);
            Settings.Default.GreenZero100DPI = new ArrayList(black.GreenZeros);
          }



          // Save persists the spans and zeros together with IntegratedLamp and any black range
          // narrowed above.
          Settings.Default.Save();

          aForm.UpdateProgress("Calibrating @ " + aDpi + " DPI", "Done...",finalProgress);
        }

        /// <summary>
        /// For each pixel column and each channel, regresses the zero value on the black score over
        /// scans scoring strictly between 32 and 64. It then solves for the zero that gives target.
        /// Spans are copied from the first scan. A poor r2 is only logged. A column and channel
        /// with no fit (fewer than two distinct scores) keeps the zero stored for aDpi. The UInt16
        /// cast does not clamp a result outside 0..65535.
        /// </summary>
        public static CalibrationValues FixZeroLinReg(CalibrationValues[] aCalVals, double target, int aDpi)
        {
          CalibrationValues allCalVals = new CalibrationValues(aDpi);

          // The hit-count arrays are reallocated on every call, so they reflect only this sweep,
          // with one entry per scan.
          RedZeroCalValsFromScan = new int[aCalVals.Length];
          BlueZeroCalValsFromScan = new int[aCalVals.Length];
          GreenZeroCalValsFromScan = new int[aCalVals.Length];

          // Columns are bounded by lastBitmap.Width, so every score, zero and span array must be
          // at least that long.
          for (int i = 0; i < lastBitmap.Width; i++)
          {
            List<double> red_data_v_red_scores = new List<double>();
            List<double> red_score_v_red_scores = new List<double>();

            List<double> blue_data_v_blue_scores = new List<double>();
            List<double> blue_score_v_blue_scores = new List<double>();

            List<double> green_data_v_green_scores = new List<double>();
            List<double> green_score_v_green_scores = new List<double>();

            for (int k = 0; k < aCalVals.Length; k++)
            {
              // Only scores strictly between 32 and 64 count. Each accepted pair adds the scan's
              // zero as y and its score as x, and raises that scan's hit count by one.
              if ((aCalVals[k].RedBlackScores[i] > 32) && (aCalVals[k].RedBlackScores[i] < 64))
              {
                red_data_v_red_scores.Add(aCalVals[k].RedZeros[i]);
                red_score_v_red_scores.Add(aCalVals[k].RedBlackScores[i]);
                RedZeroCalValsFromScan[k]++;
              }

              if ((aCalVals[k].BlueBlackScores[i] > 32) && (aCalVals[k].BlueBlackScores[i] < 64))
              {
                blue_data_v_blue_scores.Add(aCalVals[k].BlueZeros[i]);
                blue_score_v_blue_scores.Add(aCalVals[k].BlueBlackScores[i]);
                BlueZeroCalValsFromScan[k]++;
              }

              if ((aCalVals[k].GreenBlackScores[i] > 32) && (aCalVals[k].GreenBlackScores[i] < 64))
              {
                green_data_v_green_scores.Add(aCalVals[k].GreenZeros[i]);
                green_score_v_green_scores.Add(aCalVals[k].GreenBlackScores[i]);
                GreenZeroCalValsFromScan[k]++;
              }
            }

            double intercept = 0;
            double slope = 0;
            double r2 = 0;

            allCalVals.RedSpans[i] = aCalVals[0].RedSpans[i];
            allCalVals.GreenSpans[i] = aCalVals[0].GreenSpans[i];
            allCalVals.BlueSpans[i] = aCalVals[0].BlueSpans[i];


            // With score as x and zero as y, the zero at the target is slope * target + intercept.
            // Example: a zero of 1000 at score 40 and 1400 at score 60 give slope 20 and intercept
            // 200, so target 50 yields 1200.
            MathUtil.LinearRegression(red_score_v_red_scores.ToArray(), red_data_v_red_scores.ToArray(), out r2, out intercept, out slope);
            if (r2 < .8)
            {
              Debug.WriteLine("Err");
            }
            // Each column writes its three r2 values to debug output as one comma-separated row,
            // ended by the line break below.
            Debug.Write("r2," + r2);
            if (!double.IsNaN(slope))
              allCalVals.RedZeros[i] = (UInt16)((target * slope) + intercept);


            MathUtil.LinearRegression(blue_score_v_blue_scores.ToArray(), blue_data_v_blue_scores.ToArray(), out r2, out intercept, out slope);
            if (r2 < .8)
            {
              Debug.WriteLine("Err");
            }
            Debug.Write("," + r2);
            if (!double.IsNaN(slope))
              allCalVals.BlueZeros[i] = (UInt16)((target * slope) + intercept);

            MathUtil.LinearRegression(green_score_v_green_scores.ToArray(), green_data_v_green_scores.ToArray(), out r2, out intercept, out slope);
            if (r2 < .8)
            {
              Debug.WriteLine("Err");
            }
            Debug.Write("," + r2);
            if (!double.IsNaN(slope))
              allCalVals.GreenZeros[i] = (UInt16)((target * slope) + intercept);

            Debug.Write("\r\n");
          }

          return allCalVals;
        }


        /// <summary>
        /// Works like FixZeroLinReg, but regresses spans against the white score in the 25..245
        /// window and copies the zeros from the first scan. A span with no fit keeps the stored one.
        /// </summary>
        public static CalibrationValues FixWhiteLinReg(CalibrationValues[] aCalVals, double target, int aDpi)
        {
          CalibrationValues allCalVals = new CalibrationValues(aDpi);

          // Unlike FixZeroLinReg, this loop keeps no per-scan hit counts and writes no r2 row.
          for (int i = 0; i < lastBitmap.Width; i++)
          {
            List<double> red_data_v_red_scores = new List<double>();
            List<double> red_score_v_red_scores = new List<double>();

            List<double> blue_data_v_blue_scores = new List<double>();
            List<double> blue_score_v_blue_scores = new List<double>();

            List<double> green_data_v_green_scores = new List<double>();
            List<double> green_score_v_green_scores = new List<double>();

            for (int k = 0; k < aCalVals.Length; k++)
            {
              // Only white scores strictly between 25 and 245 count, pairing each scan's span as y
              // with its score as x.
              if ((aCalVals[k].RedWhiteScores[i] < 245) && (aCalVals[k].RedWhiteScores[i] > 25))
              {
                red_data_v_red_scores.Add(aCalVals[k].RedSpans[i]);
                red_score_v_red_scores.Add(aCalVals[k].RedWhiteScores[i]);
              }

              if ((aCalVals[k].BlueWhiteScores[i] < 245) && (aCalVals[k].BlueWhiteScores[i] > 25))
              {
                blue_data_v_blue_scores.Add(aCalVals[k].BlueSpans[i]);
                blue_score_v_blue_scores.Add(aCalVals[k].BlueWhiteScores[i]);
              }


              if ((aCalVals[k].GreenWhiteScores[i] < 245) && (aCalVals[k].GreenWhiteScores[i] > 25))
              {
                green_data_v_green_scores.Add(aCalVals[k].GreenSpans[i]);
                green_score_v_green_scores.Add(aCalVals[k].GreenWhiteScores[i]);

              }
            }

            double intercept = 0;
            double slope = 0;
            double r2 = 0;

            allCalVals.RedZeros[i] = aCalVals[0].RedZeros[i];
            allCalVals.GreenZeros[i] = aCalVals[0].GreenZeros[i];
            allCalVals.BlueZeros[i] = aCalVals[0].BlueZeros[i];


            // Example: a span of 30000 at score 200 and 36000 at score 240 give slope 150 and
            // intercept 0, so target 230 yields 34500.
            MathUtil.LinearRegression(red_score_v_red_scores.ToArray(), red_data_v_red_scores.ToArray(), out r2, out intercept, out slope);
            if (r2 < .8)
            {
              Debug.WriteLine("Err");
            }
            if (!double.IsNaN(slope))
              allCalVals.RedSpans[i] = (UInt16)((target * slope) + intercept);

            MathUtil.LinearRegression(blue_score_v_blue_scores.ToArray(), blue_data_v_blue_scores.ToArray(), out r2, out intercept, out slope);
            if (r2 < .8)
            {
              Debug.WriteLine("Err");
            }
            if (!double.IsNaN(slope))
              allCalVals.BlueSpans[i] = (UInt16)((target * slope) + intercept);

            MathUtil.LinearRegression(green_score_v_green_scores.ToArray(), green_data_v_green_scores.ToArray(), out r2, out intercept, out slope);
            if (r2 < .8)
            {
              Debug.WriteLine("Err");
            }
            if (!double.IsNaN(slope))
              allCalVals.GreenSpans[i] = (UInt16)((target * slope) + intercept);
          }

          return allCalVals;
        }


    }
}

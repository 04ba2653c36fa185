using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using TorvaRo.Properties;

namespace TorvaRo.Scanner.Beta
{
    /// <summary>
    /// Per-pixel zero (black level) and span (gain) values that a scan uploads to the scanner for
    /// one DPI, with the scores a calibration scan gave them. Every array has one entry per pixel
    /// of the widest scan, getWidth(1200), which is what the upload loops of every DPI index.
    /// </summary>
    class CalibrationValues
    {
        /// <summary>
        /// The values a reset starts from: no black level taken off, and a gain in the middle of
        /// the span range.
        /// </summary>
        public const ushort ResetZero = 0;
        public const ushort ResetSpan = 0x8000;

        public ushort[] RedZeros;
        public ushort[] GreenZeros;
        public ushort[] BlueZeros;
        public ushort[] RedSpans;
        public ushort[] GreenSpans;
        public ushort[] BlueSpans;

        /// <summary>
        /// Mean level of each pixel column in the last scan scored with these values, read as the
        /// black level of a dark scan and as the white level of a lit one.
        /// </summary>
        public double[] RedBlackScores;
        public double[] GreenBlackScores;
        public double[] BlueBlackScores;
        public double[] RedWhiteScores;
        public double[] GreenWhiteScores;
        public double[] BlueWhiteScores;

        /// <summary>
        /// Offsets carried from the first calibration scan to the next ones; -1 marks the white
        /// sweep. They appear in the debug image names.
        /// </summary>
        public int blackOffset;
        public int whiteOffset;

        /// <summary>
        /// The values stored in the settings for this DPI; entries never stored keep the reset
        /// values.
        /// </summary>
        public CalibrationValues(int aDpi)
            : this(false, aDpi)
        {
        }

        /// <summary>
        /// With aReset every zero is ResetZero and every span ResetSpan; without, as
        /// CalibrationValues(aDpi).
        /// </summary>
        public CalibrationValues(bool aReset, int aDpi)
        {
            int length = Shared.getWidth(1200);
            RedZeros = Filled(length, ResetZero);
            GreenZeros = Filled(length, ResetZero);
            BlueZeros = Filled(length, ResetZero);
            RedSpans = Filled(length, ResetSpan);
            GreenSpans = Filled(length, ResetSpan);
            BlueSpans = Filled(length, ResetSpan);

            RedBlackScores = new double[length];
            GreenBlackScores = new double[length];
            BlueBlackScores = new double[length];
            RedWhiteScores = new double[length];
            GreenWhiteScores = new double[length];
            BlueWhiteScores = new double[length];

            if (!aReset)
            {
                // The same names CalibrateGeneric stores under; any DPI other than 1200, 600 or
                // 300 uses the 100 DPI values.
                string dpi = (aDpi == 1200 || aDpi == 600 || aDpi == 300) ? aDpi.ToString() : "100";
                Load(RedZeros, "RedZero" + dpi + "DPI");
                Load(GreenZeros, "GreenZero" + dpi + "DPI");
                Load(BlueZeros, "BlueZero" + dpi + "DPI");
                Load(RedSpans, "RedSpan" + dpi + "DPI");
                Load(GreenSpans, "GreenSpan" + dpi + "DPI");
                Load(BlueSpans, "BlueSpan" + dpi + "DPI");
            }
        }

        private static ushort[] Filled(int aLength, ushort aValue)
        {
            ushort[] values = new ushort[aLength];
            for (int i = 0; i < aLength; i++)
                values[i] = aValue;
            return values;
        }

        private static void Load(ushort[] aValues, string aSettingName)
        {
            ArrayList stored = (ArrayList)Settings.Default[aSettingName];
            if (stored == null)
                return;
            for (int i = 0; i < Math.Min(stored.Count, aValues.Length); i++)
                aValues[i] = Convert.ToUInt16(stored[i]);
        }

        /// <summary>
        /// Sets every zero to the guess of a black sweep scan.
        /// </summary>
        public void ResetCalibrationZeros(ushort aGuess)
        {
            for (int i = 0; i < RedZeros.Length; i++)
            {
                RedZeros[i] = aGuess;
                GreenZeros[i] = aGuess;
                BlueZeros[i] = aGuess;
            }
        }

        /// <summary>
        /// Sets every span to the guess of a white sweep scan.
        /// </summary>
        public void ResetCalibrationGains(ushort aGuess)
        {
            for (int i = 0; i < RedSpans.Length; i++)
            {
                RedSpans[i] = aGuess;
                GreenSpans[i] = aGuess;
                BlueSpans[i] = aGuess;
            }
        }

        /// <summary>
        /// Scores a calibration scan: for each pixel column of the scan at aDpi, the mean of each
        /// colour over all rows, into both the black and the white scores.
        /// </summary>
        public unsafe void setScores(Bitmap aBitmap, int aDpi)
        {
            int columns = Math.Min(Math.Min(aBitmap.Width, Shared.getWidth(aDpi)), RedBlackScores.Length);
            double[] red = new double[columns];
            double[] green = new double[columns];
            double[] blue = new double[columns];

            BitmapData data = aBitmap.LockBits(new Rectangle(0, 0, aBitmap.Width, aBitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                for (int y = 0; y < data.Height; y++)
                {
                    // 24 bpp rows hold blue, green, red for each pixel.
                    byte* row = (byte*)data.Scan0 + y * data.Stride;
                    for (int x = 0; x < columns; x++)
                    {
                        blue[x] += row[x * 3];
                        green[x] += row[x * 3 + 1];
                        red[x] += row[x * 3 + 2];
                    }
                }
            }
            finally
            {
                aBitmap.UnlockBits(data);
            }

            for (int x = 0; x < columns; x++)
            {
                RedBlackScores[x] = RedWhiteScores[x] = red[x] / aBitmap.Height;
                GreenBlackScores[x] = GreenWhiteScores[x] = green[x] / aBitmap.Height;
                BlueBlackScores[x] = BlueWhiteScores[x] = blue[x] / aBitmap.Height;
            }
        }
    }
}

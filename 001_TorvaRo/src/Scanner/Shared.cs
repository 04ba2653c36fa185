/*
 * Drives a USB scanner through LibUsbDotNet and assembles the bytes it returns into a bitmap, with
 * per-column colour gains kept in application settings. The transfer helpers leave their byte
 * count in bytesSent, and successful reads append to the shared bytesRead list. ClearBitmap must
 * run first: it sizes ScanBitmapInternal and ScanBitmap from the DPI's page width and resets
 * ScanBitmapRowsProcessed. As more bytes arrive, the UpdateScanImage methods decode only the whole
 * new rows into ScanBitmapInternal and copy that band onto ScanBitmap through the shared Graphics
 * g. finalizeImage then resizes the result. All state is static and shared by every caller.
 */
using System;
using System.Drawing;
using LibUsbDotNet;
using System.Diagnostics;
using System.Drawing.Imaging;
using TorvaRo.Utils;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections.Generic;
using LibUsbDotNet.Main;

namespace TorvaRo.Scanner
{
    class Shared
    {      
        /// <summary>
        /// One packet object is reused and overwritten by every USBControlTransferEx call.
        /// </summary>
        private static UsbSetupPacket setupPacket = new UsbSetupPacket();
        /// <summary>
        /// Byte count of the last transfer or read, written by each USB helper through its out
        /// parameter.
        /// </summary>
        public static int bytesSent = 0;
        public static int USBControlTransferDelay = 5;
        static IntPtr dataBuff = IntPtr.Zero;
        static bool b = false;
        static System.Runtime.InteropServices.GCHandle testPtr;
        /// <summary>
        /// Reused read buffer for USBReadTransferEx; it starts empty, so the first call always
        /// allocates.
        /// </summary>
        static byte[] dataBuffer = new byte[0];

        public static int bytesRead2Pos = 0;
        public static byte[] bytesRead2 = null;

        /// <summary>
        /// Grows with every successful read; nothing shown here clears it.
        /// </summary>
        public static List<byte> bytesRead = new List<byte>();

        public static Bitmap ScanBitmap = null;
        /// <summary>
        /// Decoding target: the Update methods write raw pixels here and then copy each new band to
        /// ScanBitmap.
        /// </summary>
        public static Bitmap ScanBitmapInternal = null;

        /// <summary>
        /// Count of rows already decoded; it is both the next row to fill and, multiplied by the
        /// row size in bytes, the offset of the next undecoded byte.
        /// </summary>
        public static int ScanBitmapRowsProcessed = 0;

        /// <summary>
        /// Graphics bound to ScanBitmap, replaced by ClearBitmap and created by the Update methods
        /// when null.
        /// </summary>
        static Graphics g = null;

        /// <summary>
        /// 600 DPI gains loaded by ClearBitmap.
        /// </summary>
        static float[] mRedOffsets = null;
        static float[] mBlueOffsets = null;
        static float[] mGreenOffsets = null;

        /// <summary>
        /// SendUSBControlTransferExReceiveBuffer
        /// </summary>
        public static bool USBControlTransferEx(ref IUsbDevice aDevice, byte[] aSetupPacket, byte[] aData)
        {
            // aSetupPacket holds the eight setup bytes in order: request type, request, then the
            // 16-bit value, index and length. These are read with BitConverter in the machine's
            // byte order, so the array needs at least eight bytes.
            setupPacket.RequestType = aSetupPacket[0];
            setupPacket.Request = aSetupPacket[1];
            setupPacket.Value = BitConverter.ToInt16(aSetupPacket, 2);
            setupPacket.Index = BitConverter.ToInt16(aSetupPacket, 4);
            setupPacket.Length= BitConverter.ToInt16(aSetupPacket, 6);
            // The number of bytes sent is left in bytesSent, and the method returns whether the
            // transfer succeeded.
            return aDevice.ControlTransfer(ref setupPacket, aData, aData.Length, out bytesSent);
        }
        /// <summary>
        /// SendUSBControlTransferEx
        /// </summary>
        public static void USBControlTransfer(ref IUsbDevice aDevice, byte[] aSetupPacket, byte[] aData)
        {
            // The success flag is discarded; bytesSent still reports the count.
            USBControlTransferEx(ref aDevice, aSetupPacket, aData);
        }
        /// <summary>
        /// SendUSBWriteTransfer
        /// </summary>
        public static void USBWriteTransfer(ref UsbEndpointWriter aWriter, byte[] aData)
        {
            // Times out after 30000 ms, the same timeout every transfer here uses.
            aWriter.Transfer(aData, 0, aData.Length, 30000, out bytesSent);
        }

        public static void USBReadTransfer(ref UsbEndpointReader aReader, byte[] aData)
        {            
            // Reads up to aData.Length bytes, and bytesSent may come back smaller.
            ErrorCode e = aReader.Read(aData,0, aData.Length, 30000, out bytesSent);
            if (e == ErrorCode.None)
            {
                // The bytes read are appended to bytesRead only when the read reports no error.
                bytesRead.AddRange(new ArraySegment<byte>(aData, 0, bytesSent));
            }
            else
            {
                Debug.WriteLine("ERR");
            }
        }

        public static void USBReadTransferEx(ref UsbEndpointReader aReader, int aLength)
        {
            // The buffer is reused while the length is unchanged, and a different length allocates
            // a fresh array. Only the first bytesSent bytes of it are appended.
            if (dataBuffer.Length != aLength)
            {
                dataBuffer = new byte[aLength];
            }
            ErrorCode e = aReader.Read(dataBuffer, 0, aLength, 30000, out bytesSent);
            if (e == ErrorCode.None)
            {
                // AddRange copies the bytes, so reusing dataBuffer on the next read does not alter
                // what was appended.
                bytesRead.AddRange(new ArraySegment<byte>(dataBuffer, 0, bytesSent));
            }
            else
            {
                Debug.WriteLine("ERR");
            }
        }

        public static void SaveCalibrationOffsets(Bitmap aCalibrationTubeImage, int aDPI)
        {
            // One running sum per column per channel, totalled over every row of the calibration
            // image.
            float[] red = new float[aCalibrationTubeImage.Width];
            float[] blue = new float[aCalibrationTubeImage.Width];
            float[] green = new float[aCalibrationTubeImage.Width];
            Color c = Color.Empty;
            for (int y = 0; y < aCalibrationTubeImage.Height; y++)
            {
                for (int x = 0; x < aCalibrationTubeImage.Width; x++)
                {
                    c = aCalibrationTubeImage.GetPixel(x, y);
                    red[x] += c.R;
                    blue[x] += c.B;
                    green[x] += c.G;
                }
            }
            for (int x = 0; x < aCalibrationTubeImage.Width; x++)
            {
                // Each sum becomes a gain that scales the column's average to 255: a column
                // averaging 200 gets 255/200 = 1.275. A column averaging zero gives positive
                // infinity from the float division rather than an exception.
                red[x] = 255.0f/(red[x] / aCalibrationTubeImage.Height);
                blue[x] = 255.0f/(blue[x] / aCalibrationTubeImage.Height);
                green[x] = 255.0f/(green[x] / aCalibrationTubeImage.Height);
            }
            // Any DPI other than 600 or 300 is stored under the 100 DPI keys.
            if (aDPI == 600)
            {
                Properties.Settings.Default.BlueOffsets600DPI = new System.Collections.ArrayList(blue);
                Properties.Settings.Default.RedOffsets600DPI = new System.Collections.ArrayList(red);
                Properties.Settings.Default.GreenOffsets600DPI = new System.Collections.ArrayList(green);
            }
            else if (aDPI == 300)
            {
                Properties.Settings.Default.BlueOffsets300DPI = new System.Collections.ArrayList(blue);
                Properties.Settings.Default.RedOffsets300DPI = new System.Collections.ArrayList(red);
                Properties.Settings.Default.GreenOffsets300DPI = new System.Collections.ArrayList(green);
            }
            else
            {
                Properties.Settings.Default.BlueOffsets100DPI = new System.Collections.ArrayList(blue);
                Properties.Settings.Default.RedOffsets100DPI = new System.Collections.ArrayList(red);
                Properties.Settings.Default.GreenOffsets100DPI = new System.Collections.ArrayList(green);
            }
            // Persists the settings so the gains are kept for later runs.
            Properties.Settings.Default.Save();
        }

        public static void ResetCalibrationOffsets(int aDPI)
        {
            // 6000 unit gains; a gain of 1 leaves a pixel unchanged in ApplyCalibration, since x *
            // 1 is already within 0..255.
            float[] red = new float[6000];
            float[] blue = new float[6000];
            float[] green = new float[6000];
            for (int x = 0; x < 6000; x++)
            {
                red[x] = 1 ;
                blue[x] = 1 ;
                green[x] = 1 ;
            }
            if (aDPI == 600)
            {
                Properties.Settings.Default.BlueOffsets600DPI = new System.Collections.ArrayList(blue);
                Properties.Settings.Default.RedOffsets600DPI = new System.Collections.ArrayList(red);
                Properties.Settings.Default.GreenOffsets600DPI = new System.Collections.ArrayList(green);
            }
            else if (aDPI == 300)
            {
                Properties.Settings.Default.BlueOffsets300DPI = new System.Collections.ArrayList(blue);
                Properties.Settings.Default.RedOffsets300DPI = new System.Collections.ArrayList(red);
                Properties.Settings.Default.GreenOffsets300DPI = new System.Collections.ArrayList(green);
            }
            else
            {
                Properties.Settings.Default.BlueOffsets100DPI = new System.Collections.ArrayList(blue);
                Properties.Settings.Default.RedOffsets100DPI = new System.Collections.ArrayList(red);
                Properties.Settings.Default.GreenOffsets100DPI = new System.Collections.ArrayList(green);
            }
            Properties.Settings.Default.Save();
        }

        public static unsafe void ApplyCalibration(Bitmap aBitmap)
        {            
            // The 600 DPI gains are used whatever the bitmap's resolution. Columns beyond the
            // stored gains, or all of them when none were saved, are left unchanged.
            float[] red = (float[])(Properties.Settings.Default.RedOffsets600DPI ?? new System.Collections.ArrayList()).ToArray(typeof(float));
            float[] blue = (float[])(Properties.Settings.Default.BlueOffsets600DPI ?? new System.Collections.ArrayList()).ToArray(typeof(float));
            float[] green = (float[])(Properties.Settings.Default.GreenOffsets600DPI ?? new System.Collections.ArrayList()).ToArray(typeof(float));
            // columns is the smallest of the bitmap width and the three gain counts, so no index
            // runs past an array.
            int columns = Math.Min(aBitmap.Width, Math.Min(red.Length, Math.Min(blue.Length, green.Length)));

            // Locking as Format24bppRgb gives three bytes per pixel in blue, green, red order,
            // which is why blue[x] scales offset 0 and red[x] offset 2.
            System.Drawing.Imaging.BitmapData data = aBitmap.LockBits(new System.Drawing.Rectangle(0, 0, aBitmap.Width, aBitmap.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            int dataPos;
            int rgbComponents = 3;

            byte* ptr;

            try
            {
                for (int y = 0; y < data.Height; y++)
                {
                    // Rows are addressed through Stride because GDI+ pads each row to a multiple
                    // of four bytes.
                    ptr = (byte*)(data.Scan0 + y * data.Stride);
                    for (int x = 0; x < columns; x++)
                    {
                        dataPos = x * rgbComponents;

                        // The product is clamped to 0..255 and truncated by the cast: 180 * 1.275
                        // = 229.5 gives 229, and 220 * 1.275 = 280.5 gives 255.
                        ptr[dataPos] = (byte)Math.Max(Math.Min(ptr[dataPos] * blue[x], 255), 0);
                        ptr[dataPos + 1] = (byte)Math.Max(Math.Min(ptr[dataPos + 1] * green[x], 255), 0);
                        ptr[dataPos + 2] = (byte)Math.Max(Math.Min(ptr[dataPos + 2] * red[x], 255), 0);
                    }
                }
            }
            finally
            {
                // Unlocking in finally writes the changes back even if a row throws.
                aBitmap.UnlockBits(data);
            }
        }

        public static int getWidth(int aDPI)
        {
            switch (aDPI)
            {
                case 100:
                    // The page-width setting is multiplied by the DPI and truncated, so a setting
                    // of 8.5 at 300 DPI gives 2550 pixels. Other DPIs return -1, which the Bitmap
                    // constructor in ClearBitmap rejects with an ArgumentException.
                    return (int)(Properties.Settings.Default.PageWidth100DPI * aDPI);
                case 300:
                    return (int)(Properties.Settings.Default.PageWidth300DPI * aDPI);
                case 600:
                    return (int)(Properties.Settings.Default.PageWidth600DPI * aDPI);
                case 1200:
                    return (int)(Properties.Settings.Default.PageWidth1200DPI * aDPI);
                default:
                    return -1;
            }
        }

        public static int getHeight(int aDPI)
        {
            switch (aDPI)
            {
                case 100:                    
                    // Same rule as getWidth, using the page-height settings.
                    return (int) (Properties.Settings.Default.PageHeight100DPI * aDPI);
                case 300:
                    return (int) (Properties.Settings.Default.PageHeight300DPI * aDPI);
                case 600:
                    return (int)(Properties.Settings.Default.PageHeight600DPI * aDPI);
                case 1200:
                    return (int)(Properties.Settings.Default.PageHeight1200DPI * aDPI);
                default:
                    return -1;
            }
        }

        public static void SetLEDs(UsbEndpointWriter writer, UsbEndpointReader reader)
        {
            int writtenLength = 0;
            // For each colour whose setting is false, two fixed six-byte packets are written to
            // the endpoint, each followed by a 50 ms pause. Colours whose setting is true send
            // nothing, and neither the reader nor writtenLength is examined.
            if (!Properties.Settings.Default.GreenLEDOn)
            {
                writer.Write(new byte[] { 0x00, 0x30, 0x00, 0x02, 0xFF, 0xFF }, 30000, out writtenLength);
                Thread.Sleep(50);
                writer.Write(new byte[] { 0x00, 0x32, 0x00, 0x02, 0x00, 0x00 }, 30000, out writtenLength);
                Thread.Sleep(50);
            }
            if (!Properties.Settings.Default.BlueLEDOn)
            {
                writer.Write(new byte[] { 0x00, 0x34, 0x00, 0x02, 0xFF, 0xFF }, 30000, out writtenLength);
                Thread.Sleep(50);
                writer.Write(new byte[] { 0x00, 0x36, 0x00, 0x02, 0x00, 0x00 }, 30000, out writtenLength);
                Thread.Sleep(50);
            }
            if (!Properties.Settings.Default.RedLEDOn)
            {
                writer.Write(new byte[] { 0x00, 0x2C, 0x00, 0x02, 0xFF, 0xFF }, 30000, out writtenLength);
                Thread.Sleep(50);
                writer.Write(new byte[] { 0x00, 0x2E, 0x00, 0x02, 0x00, 0x00 }, 30000, out writtenLength);
                Thread.Sleep(50);
            }
        }

        public static void ClearBitmap(int aDPI, int height)
        {
            int width = getWidth(aDPI);

            // The internal bitmap is cleared to white before it is copied onto ScanBitmap, so rows
            // not yet decoded show as white on the visible image.
            ScanBitmapInternal = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            // Both bitmaps get 100 dpi metadata here; finalizeImage sets the final resolution.
            ScanBitmapInternal.SetResolution(100f, 100f);

            Graphics internalGraphics = Graphics.FromImage(ScanBitmapInternal);
            internalGraphics.Clear(Color.White);
            internalGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            internalGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            internalGraphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            internalGraphics.Dispose();

            ScanBitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            ScanBitmap.SetResolution(100f, 100f);

            // Any Graphics from a previous scan is disposed before a new one is bound to the new
            // ScanBitmap.
            if(g != null) {
                g.Dispose();
                g = null;
            }

            g = Graphics.FromImage(ScanBitmap);
            g.DrawImageUnscaled(ScanBitmapInternal, 0, 0);
            // Resetting the counter makes the next Update call start decoding from byte 0 of its
            // list.
            ScanBitmapRowsProcessed = 0;

            // Missing gain lists are replaced with empty ones so that ToArray below never runs on
            // null; Save is not called here.
            if (Properties.Settings.Default.RedOffsets600DPI == null)
            {
                Properties.Settings.Default.RedOffsets600DPI = new System.Collections.ArrayList();
            }
            if (Properties.Settings.Default.BlueOffsets600DPI == null)
            {
                Properties.Settings.Default.BlueOffsets600DPI = new System.Collections.ArrayList();
            }
            if (Properties.Settings.Default.GreenOffsets600DPI == null)
            {
                Properties.Settings.Default.GreenOffsets600DPI = new System.Collections.ArrayList();
            }
            mRedOffsets = (float[])Properties.Settings.Default.RedOffsets600DPI.ToArray(typeof(float));
            mBlueOffsets = (float[])Properties.Settings.Default.BlueOffsets600DPI.ToArray(typeof(float));
            mGreenOffsets = (float[])Properties.Settings.Default.GreenOffsets600DPI.ToArray(typeof(float));
        }

        private static void drawBoard(Graphics g)
        {
            // Cells are Width/100 by Height/100 pixels, for example 25 by 33 for a 2550 by 3300
            // bitmap. Bands alternate between starting at the first or the second cell, and every
            // other cell is filled light gray, giving a checkerboard.
            int col = ScanBitmapInternal.Width / 100;
            int row = ScanBitmapInternal.Height / 100;
            
            int width = ScanBitmapInternal.Width;
            int height = ScanBitmapInternal.Height;

            SolidBrush s = new SolidBrush(Color.LightGray);

            int pos = 0;
            bool odd = true;
            for (int rows = 0; rows < height; rows = rows + row)
            {
                if (odd)
                {
                    pos = col;
                    odd = false;
                }
                else
                {
                    pos = 0;
                    odd = true;
                }
                for (int cols = pos; cols < width; cols = cols + col * 2)
                {
                    g.FillRectangle(s, cols, rows, col, row);
                }
            }
        }

        public static unsafe void UpdateScanImage1200DPI(List<byte> aImageBytes, int aDPI, bool done, int height)
        {            
            int width = getWidth(aDPI);
            // Each row is width bytes of each colour, width * 3 in all. Rows already drawn are
            // skipped, and only whole rows make up N.
            int data_pos = ScanBitmapRowsProcessed * width * 3;
            int size = aImageBytes.Count - data_pos;
            // With 2 rows drawn, width 1000 and 15000 bytes in the list, data_pos is 6000, size is
            // 9000 and N is 3.
            int N = size / width / 3;
            // N is limited to the rows that remain below ScanBitmapRowsProcessed.
            if (ScanBitmapRowsProcessed + N > ScanBitmapInternal.Height)
            {
                N = ScanBitmapInternal.Height - ScanBitmapRowsProcessed;
            }

            // Nothing is locked or drawn until at least one whole new row has arrived.
            if (N == 0)
            {
                return;
            }

            // Only the band of N new rows is locked, so earlier rows keep their pixels.
            BitmapData data = ScanBitmapInternal.LockBits(new System.Drawing.Rectangle(0, ScanBitmapRowsProcessed, ScanBitmapInternal.Width, N),
                ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);

            try
            {
                byte* ptr;
                int row, pos;
                long dptr;
                for (row = 0; row < N; row++)
                {
                    ptr = (byte*)(data.Scan0 + row * data.Stride);
                    // Each pass writes two adjacent pixels: pixel 2*col from source column col and
                    // pixel 2*col+1 from column data.Width/2 + col. For a width of 8, pixels 0, 1,
                    // 2, 3 come from columns 0, 4, 1, 5. With an odd width, the last pixel of the
                    // row is not written.
                    for (int col = 0; col < data.Width / 2; col++)
                    {
                        pos = data_pos + row * width * 3 + col;
                        dptr = col * 6;
                        // The source row holds red at pos, green at pos + width and blue at pos +
                        // 2*width, stored here as blue, green, red to match 24bpp memory order.
                        // Reads take a lock on the list, which serializes them with any other code
                        // that locks the same list.
                        lock (aImageBytes)
                        {
                            ptr[dptr] = aImageBytes[pos + width * 2];
                            ptr[dptr + 1] = aImageBytes[pos + width];
                            ptr[dptr + 2] = aImageBytes[pos];
                        }
                        pos = data_pos + row * width * 3 + data.Width / 2 + col;
                        dptr = dptr + 3;
                        lock (aImageBytes)
                        {
                            ptr[dptr] = aImageBytes[pos + width * 2];
                            ptr[dptr + 1] = aImageBytes[pos + width];
                            ptr[dptr + 2] = aImageBytes[pos];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, and finally still unlocks the bitmap.
                Console.WriteLine(ex);
                throw;
            }
            finally
            {
                ScanBitmapInternal.UnlockBits(data);
            }

            // The decoded band is copied to the same rows of ScanBitmap, and the counter then
            // moves past it so the next call begins at the following byte offset.
            if (g == null)
            {
                g = Graphics.FromImage(ScanBitmap);
            }
            g.DrawImage(
                ScanBitmapInternal,
                0, ScanBitmapRowsProcessed,
                new Rectangle(0, ScanBitmapRowsProcessed, ScanBitmapInternal.Width, N),
                GraphicsUnit.Pixel);

            ScanBitmapRowsProcessed = ScanBitmapRowsProcessed + N;
        }

        public static unsafe void UpdateScanImage100to600DPI(List<byte> aImageBytes, int aDPI, int height)
        {
            int width = getWidth(aDPI);
            int bytesInARow = width * 3;
            int data_pos = ScanBitmapRowsProcessed * bytesInARow;
            int size = aImageBytes.Count - data_pos;
            int N = size / bytesInARow;

            // Same clamp as in UpdateScanImage1200DPI, so rows past the bitmap's height are never
            // decoded.
            if (ScanBitmapRowsProcessed + N > ScanBitmapInternal.Height)
            {
                N = ScanBitmapInternal.Height - ScanBitmapRowsProcessed;
            }

            if (N == 0)
            {
                return;
            }

            if (ScanBitmapRowsProcessed == ScanBitmapInternal.Height)
            {
                Console.WriteLine("More rows than requested are inbound");
                return;
            }

            BitmapData data = ScanBitmapInternal.LockBits(new System.Drawing.Rectangle(0, ScanBitmapRowsProcessed, ScanBitmapInternal.Width, N),
                 ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            int pos;
            int ptrpos;
            byte* ptr;

            for (int row = 0; row < N; row++)
            {
                ptr = (byte*)(data.Scan0 + row * data.Stride);
                // Unlike the 1200 DPI path, source column col maps straight to pixel col.
                for (int col = 0; col < data.Width; col++)
                {
                    // pos equals data_pos + row * bytesInARow + col. With 2 rows done and width
                    // 1000, pixel 5 of the first new row reads red at 6005, green at 7005 and blue
                    // at 8005.
                    pos = ScanBitmapRowsProcessed * bytesInARow + (row * bytesInARow) + col;
                    ptrpos = col * 3;
                    lock (aImageBytes)
                    {
                        ptr[ptrpos] = aImageBytes[pos + width * 2];
                        ptr[ptrpos + 1] = aImageBytes[pos + width];
                        ptr[ptrpos + 2] = aImageBytes[pos];
                    }                    
                }
            }

            ScanBitmapInternal.UnlockBits(data);

            if (g == null)
            {
                g = Graphics.FromImage(ScanBitmap);
            }
            g.DrawImage(
                ScanBitmapInternal,
                0, ScanBitmapRowsProcessed,
                new Rectangle(0, ScanBitmapRowsProcessed, ScanBitmapInternal.Width, N),
                GraphicsUnit.Pixel);

            ScanBitmapRowsProcessed = ScanBitmapRowsProcessed + N;
        }

        public static void finalizeImage(int aHeight, int aDPI)
        {
            // ScanBitmap is replaced by the result of GraphicsUtil.ResizeImage, with a width of
            // 850 per whole hundred DPI and a height of aHeight. aDPI / 100 is integer division,
            // so 300 gives 2550. The new bitmap is then stamped with aDPI as its resolution.
            ScanBitmap = (Bitmap)GraphicsUtil.ResizeImage(ScanBitmap, 850 * (aDPI / 100), aHeight);
            ScanBitmap.SetResolution(aDPI, aDPI);            
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace TorvaRo.Libraries
{
    /// <summary>
    /// Writes video frames into an AVI file. No video codecs are installed here, so every frame is
    /// stored uncompressed (24-bit RGB), which any player reads; the codec asked for is only
    /// recorded. Open on a file this writer made appends to it, so a run of auto repeat scans
    /// grows one video a frame at a time.
    /// </summary>
    public class AVIWriter
    {
        /// <summary>Frames shown per second when the video plays.</summary>
        public const int FramesPerSecond = 1;

        // Fixed layout of the headers this writer puts at the start of a file.
        private const int HeaderSize = 212;
        private const int TotalFramesOffset = 48;
        private const int StreamLengthOffset = 140;
        private const int WidthOffset = 176;
        private const int HeightOffset = 180;
        private const int MoviSizeOffset = HeaderSize + 4;
        private const int MoviStart = HeaderSize + 8;
        private const int AVIIF_KEYFRAME = 0x10;

        private readonly string codec;
        private FileStream stream;
        private BinaryWriter writer;
        private int width;
        private int height;
        private List<uint> frameOffsets = new List<uint>();

        public AVIWriter(string codec)
        {
            this.codec = codec;
        }

        /// <summary>The codec the caller asked for; frames are stored uncompressed.</summary>
        public string Codec
        {
            get { return codec; }
        }

        private int FrameSize
        {
            get { return ((width * 3 + 3) & ~3) * height; }
        }

        /// <summary>
        /// Opens fileName for frames of width by height pixels. A file this writer made keeps its
        /// frames, and their size, and new frames follow them; any other file is replaced.
        /// </summary>
        public void Open(string fileName, int width, int height)
        {
            stream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            writer = new BinaryWriter(stream);
            frameOffsets = new List<uint>();
            if (!ReadExisting())
            {
                this.width = width;
                this.height = height;
                stream.SetLength(0);
                WriteHeaders();
            }
        }

        /// <summary>
        /// Reads the headers and index of a file this writer made and moves to the end of its
        /// frames. False when the file is empty or not one of this writer's.
        /// </summary>
        private bool ReadExisting()
        {
            if (stream.Length < MoviStart + 4)
                return false;
            BinaryReader reader = new BinaryReader(stream);
            byte[] header = reader.ReadBytes(MoviStart + 4);
            if (Encoding.ASCII.GetString(header, 0, 4) != "RIFF" || Encoding.ASCII.GetString(header, 8, 8) != "AVI LIST"
                || Encoding.ASCII.GetString(header, HeaderSize, 4) != "LIST" || Encoding.ASCII.GetString(header, MoviStart, 4) != "movi")
                return false;

            width = BitConverter.ToInt32(header, WidthOffset);
            height = BitConverter.ToInt32(header, HeightOffset);
            int frames = BitConverter.ToInt32(header, TotalFramesOffset);
            long indexStart = MoviStart + BitConverter.ToUInt32(header, MoviSizeOffset);

            stream.Position = indexStart + 8;
            for (int i = 0; i < frames; i++)
            {
                byte[] entry = reader.ReadBytes(16);
                frameOffsets.Add(BitConverter.ToUInt32(entry, 8));
            }
            stream.Position = indexStart;
            return true;
        }

        private void WriteFourCC(string fourCC)
        {
            writer.Write(Encoding.ASCII.GetBytes(fourCC));
        }

        private void WriteHeaders()
        {
            WriteFourCC("RIFF");
            writer.Write(0);
            WriteFourCC("AVI ");

            WriteFourCC("LIST");
            writer.Write(HeaderSize - 20);
            WriteFourCC("hdrl");

            // Main AVI header.
            WriteFourCC("avih");
            writer.Write(56);
            writer.Write(1000000 / FramesPerSecond);
            writer.Write(FrameSize * FramesPerSecond);
            writer.Write(0);
            writer.Write(AVIIF_KEYFRAME); // AVIF_HASINDEX
            writer.Write(0);              // total frames
            writer.Write(0);
            writer.Write(1);              // streams
            writer.Write(FrameSize);
            writer.Write(width);
            writer.Write(height);
            writer.Write(new byte[16]);

            WriteFourCC("LIST");
            writer.Write(116);
            WriteFourCC("strl");

            // Video stream header.
            WriteFourCC("strh");
            writer.Write(56);
            WriteFourCC("vids");
            WriteFourCC("DIB ");
            writer.Write(0);
            writer.Write((short)0);
            writer.Write((short)0);
            writer.Write(0);
            writer.Write(1);              // scale
            writer.Write(FramesPerSecond); // rate
            writer.Write(0);
            writer.Write(0);              // length in frames
            writer.Write(FrameSize);
            writer.Write(-1);
            writer.Write(0);
            writer.Write((short)0);
            writer.Write((short)0);
            writer.Write((short)width);
            writer.Write((short)height);

            // Stream format: an uncompressed bottom-up 24-bit bitmap.
            WriteFourCC("strf");
            writer.Write(40);
            writer.Write(40);
            writer.Write(width);
            writer.Write(height);
            writer.Write((short)1);
            writer.Write((short)24);
            writer.Write(0);
            writer.Write(FrameSize);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);

            WriteFourCC("LIST");
            writer.Write(4);
            WriteFourCC("movi");
        }

        /// <summary>
        /// Adds one frame. The bitmap's top-left part that fits the frame size is stored; any
        /// part of the frame the bitmap does not cover stays black.
        /// </summary>
        public unsafe void AddFrame(Bitmap frame)
        {
            int stride = (width * 3 + 3) & ~3;
            byte[] data = new byte[FrameSize];
            int copyWidth = Math.Min(width, frame.Width);
            int copyHeight = Math.Min(height, frame.Height);
            BitmapData bits = frame.LockBits(new Rectangle(0, 0, copyWidth, copyHeight), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                for (int y = 0; y < copyHeight; y++)
                {
                    // AVI bitmaps are stored bottom row first.
                    byte* row = (byte*)bits.Scan0 + y * bits.Stride;
                    int target = (height - 1 - y) * stride;
                    for (int x = 0; x < copyWidth * 3; x++)
                        data[target + x] = row[x];
                }
            }
            finally
            {
                frame.UnlockBits(bits);
            }

            frameOffsets.Add((uint)(stream.Position - MoviStart));
            WriteFourCC("00db");
            writer.Write(data.Length);
            writer.Write(data);
        }

        /// <summary>
        /// Writes the index after the frames, updates the sizes and frame counts in the headers
        /// and closes the file.
        /// </summary>
        public void Close()
        {
            long indexStart = stream.Position;
            WriteFourCC("idx1");
            writer.Write(frameOffsets.Count * 16);
            foreach (uint offset in frameOffsets)
            {
                WriteFourCC("00db");
                writer.Write(AVIIF_KEYFRAME);
                writer.Write(offset);
                writer.Write(FrameSize);
            }
            stream.SetLength(stream.Position);

            stream.Position = 4;
            writer.Write((uint)(stream.Length - 8));
            stream.Position = TotalFramesOffset;
            writer.Write(frameOffsets.Count);
            stream.Position = StreamLengthOffset;
            writer.Write(frameOffsets.Count);
            stream.Position = MoviSizeOffset;
            writer.Write((uint)(indexStart - MoviStart));

            writer.Close();
            writer = null;
            stream = null;
        }
    }
}

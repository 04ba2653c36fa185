/*
 * Runs one complete scan over USB with 300 passed as the resolution to every Shared helper. It
 * works as a fixed script: after PreExecute it sends a long, strictly ordered series of control
 * transfers and bulk writes built from literal bytes, then uploads three per-colour buffers built
 * from CalVals, then polls two status requests and reads the image in chunks of seven rows until
 * the expected byte count is reached. All device traffic goes through the Shared helpers, and the
 * shared Shared.bytesRead list is what reaches Shared.UpdateScanImage100to600DPI and, outside
 * calibration, Shared.finalizeImage. The BackgroundWorker's cancellation flag is checked between
 * most steps; a pending cancel raises progress -1 and throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Threading;
using TorvaRo.Properties;

using LibUsbDotNet;

namespace TorvaRo.Scanner.Beta
{
    /// <summary>
    /// Every member is static, so all calls share the same buffers, the same request array and the
    /// same CalVals; two scans running at once on different threads would share them too.
    /// PreExecute and RaiseProgressChangedEvent are not defined here, so they come from BaseScan or
    /// its bases, and their code decides what they do.
    /// </summary>
    class Scan300DPI : BaseScan
    {
        /// <summary>
        /// Each buffer is allocated once per process, starts zero-filled, and has the length given
        /// in its name; because the fields are static, one array serves every caller.
        /// </summary>
        private static byte[] byte15360Buffer = new byte[15360];
        private static byte[] byte14848Buffer = new byte[14848];
        private static byte[] byte256Buffer = new byte[256];
        private static byte[] byte7680Buffer = new byte[7680];
        private static byte[] byte60928Buffer = new byte[60928];
        private static byte[] byte496Buffer = new byte[496];

        /// <summary>
        /// Eight-byte request sent before each chunk read, with readCommand as its payload. It
        /// matches the 64,4,130 requests used before the table and calibration uploads except that
        /// its fifth byte is 0 where theirs is 1. Because it is one static array handed to
        /// Shared.USBControlTransfer, any change made to it there would carry into later chunks and
        /// later scans.
        /// </summary>
        private static byte[] byteMoveForwardAndScanMaybe = new byte[] { 0x40, 0x04, 0x82, 0x00, 0x00, 0x00, 0x08, 0x00 };

        /// <summary>
        /// Calibration values for the 300 setting, created once when the class is first used.
        /// Execute reads its six zero and span arrays only at the moment it builds the upload
        /// buffers, so whatever this public static field holds then is what gets sent. Each of
        /// those arrays needs at least one entry for every four counts of Shared.getWidth(1200), or
        /// the buffer loop throws.
        /// </summary>
        public static CalibrationValues CalVals = new CalibrationValues(300);

        /// <summary>
        /// Entry point that takes the height from Shared.getHeight(300) and forwards everything
        /// else unchanged to the main overload, so it behaves exactly like calling that overload
        /// with the default height.
        /// </summary>
        public static void Execute(BackgroundWorker backgroundWorker, ref IUsbDevice aDevice, ref UsbEndpointWriter aWriter, ref UsbEndpointReader aReader)
        {
            Execute(Shared.getHeight(300), backgroundWorker, ref aDevice, ref aWriter, ref aReader);
        }


        /// <summary>
        /// Blocks the calling thread for the whole scan, including several fixed sleeps and a read
        /// loop that only ends on byte count or cancellation. aHeight sets how many bytes the loop
        /// waits for (width × 3 × aHeight) and is passed to the image helpers at the end. A
        /// cancellation seen at any check outside the loop raises progress -1 and throws
        /// Exception("Aborted!"); one seen only by the very last check makes Execute return without
        /// processing the image. The ref parameters are handed straight to the Shared transfer
        /// helpers.
        /// </summary>
        public static void Execute(int aHeight, BackgroundWorker backgroundWorker, ref IUsbDevice aDevice, ref UsbEndpointWriter aWriter, ref UsbEndpointReader aReader)
        {
            // The first two checks do not abort while Common.Calibrating is true; every later
            // check outside the read loop aborts whenever cancellation is pending, calibrating or
            // not. Progress -1 is raised before the exception is thrown, and the exception carries
            // only the text "Aborted!", so callers cannot tell from it which step was reached.
            if (!Common.Calibrating && backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }

            // PreExecute gets the same 300 and aHeight that the final image step gets and runs
            // before the first transfer in this method. The check after it lets a cancel requested
            // during PreExecute stop the scan before any of the transfers below, again except
            // during calibration.
            PreExecute(300, aHeight);
            if (!Common.Calibrating && backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }

            // One chunk is seven image rows: width × 3 bytes per row × 7, the same row size used
            // for imageByteCount. The ushort cast keeps only the low 16 bits, so the value is
            // exact only while width × 21 is at most 65535, that is for widths up to 3120.
            // Example: width 2500 gives 52,500, which fits and is what the read loop announces and
            // reads per chunk.
            ushort chunkSize = (ushort)(Shared.getWidth(300) * 3 * 7);
            // Total bytes the read loop waits for, computed in int as width × 3 × aHeight. With
            // width 2500 and aHeight 3500 it is 26,250,000, exactly 500 chunks of 52,500. An
            // aHeight of zero or less gives zero or a negative count, and then the loop body never
            // runs, so no image bytes are requested at all.
            int imageByteCount = Shared.getWidth(300) * 3 * aHeight;
            // Replaces the shared list with an empty one whose capacity is the expected byte
            // count. It is replaced twice more just before the read loop, so anything added to the
            // list between here and there is not in the list handed to the image step at the end.
            Shared.bytesRead = new List<byte>(imageByteCount);

            // Every request starting with 192 in this method goes out with a two-byte buffer whose
            // second byte is 85; every request starting with 64 carries a two-byte or eight-byte
            // payload instead. This opening pair, a 192 request ending 34,50 followed by a 64
            // write whose payload starts with 50, appears again in the same form after the table
            // uploads, before the read loop and after it.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				50,
				2,
				0
			}, new byte[]
			{
				89,
				85
			});
            // From here on each check ignores Common.Calibrating: a pending cancel always raises
            // -1 and throws. The flag is looked at only between transfers, so a cancel leaves
            // every transfer up to the last check sent and none after it.
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // The payload's first byte, 50, repeats the sixth byte of the 192 request just sent,
            // and its second byte, 89, repeats the first byte of that request's buffer. The same
            // pairing of a 192 request and a 64 write starting with that request's sixth byte
            // recurs below for 189 and 190.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				50,
				89
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // The same 192 request ending 34,1 with buffer 204,85 is sent twice, with a 100 ms
            // pause before the second one. The identical pair with the same pause is sent again
            // after the table uploads.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				204,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Sleep blocks this thread for at least 100 ms; no cancellation check runs during it,
            // so a cancel requested now is seen only after the next transfer.
            Thread.Sleep(100);
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				204,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Three upload passes follow, each shaped the same way: a 192 request ending 34,189
            // and a write of 189,0; a 192 request ending 34,190 and a write starting 190; two
            // single writes; an eight-byte 64,4,130 request; and a 512-byte bulk write. Across the
            // passes the single writes go 197/198, 199/200, 201/202, and the eight-byte request's
            // second payload byte goes 0, 2, 4.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				189,
				2,
				0
			}, new byte[]
			{
				0,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				189,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // In the three passes this request's buffer starts 7, 6, 4 and the 190 write after it
            // sends 6, 4, 0, so in the second and third passes the buffer's first byte equals the
            // value the 190 write sent in the pass before.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				190,
				2,
				0
			}, new byte[]
			{
				7,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Second byte 6 here; the later passes send 4 and then 0 for the same first byte.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				190,
				6
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // The two single writes of the first pass; the next passes use 199/200 and then
            // 201/202, each with second byte 0.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				197,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				198,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Announces the bulk write that follows. In the read loop the code puts chunkSize's
            // two bytes into positions 4 and 5 of its payload and then reads exactly that many
            // bytes; here positions 4 and 5 read low byte first as 0x0200 = 512, the exact length
            // of the next bulk write. Between the three passes only the payload's second byte
            // changes: 0, 2, 4.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				130,
				0,
				1,
				0,
				8,
				0
			}, new byte[]
			{
				0,
				0,
				0,
				1,
				0,
				2,
				0,
				0
			});
            // A cancel here leaves the announcement sent but the 512-byte write that it announces
            // unsent.
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 512-byte table sent through the bulk writer. The same literal goes out in all three
            // passes; only the eight-byte request before it differs. If its length changes, the
            // 512 announced in the request before it no longer matches it.
            Shared.USBWriteTransfer(ref aWriter, new byte[]
			{
				150,
				20,
				53,
				28,
				235,
				33,
				168,
				38,
				200,
				42,
				123,
				46,
				219,
				49,
				249,
				52,
				227,
				55,
				161,
				58,
				57,
				61,
				178,
				63,
				14,
				66,
				81,
				68,
				127,
				70,
				152,
				72,
				159,
				74,
				150,
				76,
				126,
				78,
				88,
				80,
				37,
				82,
				230,
				83,
				157,
				85,
				73,
				87,
				235,
				88,
				133,
				90,
				22,
				92,
				159,
				93,
				32,
				95,
				154,
				96,
				14,
				98,
				123,
				99,
				225,
				100,
				66,
				102,
				157,
				103,
				243,
				104,
				68,
				106,
				144,
				107,
				215,
				108,
				25,
				110,
				87,
				111,
				145,
				112,
				199,
				113,
				249,
				114,
				39,
				116,
				82,
				117,
				121,
				118,
				156,
				119,
				189,
				120,
				218,
				121,
				244,
				122,
				11,
				124,
				31,
				125,
				49,
				126,
				63,
				127,
				75,
				128,
				84,
				129,
				91,
				130,
				95,
				131,
				97,
				132,
				97,
				133,
				94,
				134,
				89,
				135,
				82,
				136,
				73,
				137,
				62,
				138,
				49,
				139,
				33,
				140,
				16,
				141,
				253,
				141,
				232,
				142,
				210,
				143,
				185,
				144,
				159,
				145,
				131,
				146,
				102,
				147,
				70,
				148,
				38,
				149,
				4,
				150,
				224,
				150,
				186,
				151,
				148,
				152,
				107,
				153,
				66,
				154,
				23,
				155,
				235,
				155,
				189,
				156,
				142,
				157,
				94,
				158,
				44,
				159,
				249,
				159,
				197,
				160,
				144,
				161,
				89,
				162,
				34,
				163,
				233,
				163,
				175,
				164,
				116,
				165,
				56,
				166,
				251,
				166,
				189,
				167,
				125,
				168,
				61,
				169,
				252,
				169,
				186,
				170,
				118,
				171,
				50,
				172,
				237,
				172,
				167,
				173,
				96,
				174,
				24,
				175,
				207,
				175,
				133,
				176,
				58,
				177,
				239,
				177,
				162,
				178,
				85,
				179,
				7,
				180,
				184,
				180,
				104,
				181,
				24,
				182,
				199,
				182,
				117,
				183,
				34,
				184,
				206,
				184,
				122,
				185,
				37,
				186,
				207,
				186,
				120,
				187,
				33,
				188,
				201,
				188,
				113,
				189,
				23,
				190,
				189,
				190,
				99,
				191,
				7,
				192,
				171,
				192,
				78,
				193,
				241,
				193,
				147,
				194,
				53,
				195,
				213,
				195,
				118,
				196,
				21,
				197,
				180,
				197,
				82,
				198,
				240,
				198,
				141,
				199,
				42,
				200,
				198,
				200,
				98,
				201,
				252,
				201,
				151,
				202,
				49,
				203,
				202,
				203,
				99,
				204,
				251,
				204,
				146,
				205,
				42,
				206,
				192,
				206,
				86,
				207,
				236,
				207,
				129,
				208,
				22,
				209,
				170,
				209,
				61,
				210,
				209,
				210,
				99,
				211,
				245,
				211,
				135,
				212,
				24,
				213,
				169,
				213,
				57,
				214,
				201,
				214,
				89,
				215,
				232,
				215,
				118,
				216,
				4,
				217,
				146,
				217,
				31,
				218,
				172,
				218,
				56,
				219,
				196,
				219,
				80,
				220,
				219,
				220,
				102,
				221,
				240,
				221,
				122,
				222,
				3,
				223,
				140,
				223,
				21,
				224,
				158,
				224,
				37,
				225,
				173,
				225,
				52,
				226,
				187,
				226,
				65,
				227,
				199,
				227,
				77,
				228,
				210,
				228,
				87,
				229,
				220,
				229,
				96,
				230,
				228,
				230,
				104,
				231,
				235,
				231,
				110,
				232,
				240,
				232,
				114,
				233,
				244,
				233,
				118,
				234,
				247,
				234,
				119,
				235,
				248,
				235,
				120,
				236,
				248,
				236,
				119,
				237,
				247,
				237,
				117,
				238,
				244,
				238,
				114,
				239,
				240,
				239,
				110,
				240,
				235,
				240,
				104,
				241,
				229,
				241,
				97,
				242,
				221,
				242,
				89,
				243,
				213,
				243,
				80,
				244,
				203,
				244,
				69,
				245,
				192,
				245,
				58,
				246,
				180,
				246,
				45,
				247,
				166,
				247,
				31,
				248,
				152,
				248,
				16,
				249,
				136,
				249,
				0,
				250,
				120,
				250,
				239,
				250,
				102,
				251,
				221,
				251,
				84,
				252,
				202,
				252,
				64,
				253,
				182,
				253,
				43,
				254,
				160,
				254,
				21,
				255,
				138,
				255,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Second pass, same shape as the first: 189 pair, then the 190 request with buffer
            // 6,85 and a write of 190,4, then single writes 199 and 200.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				189,
				2,
				0
			}, new byte[]
			{
				0,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				189,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				190,
				2,
				0
			}, new byte[]
			{
				6,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				190,
				4
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				199,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				200,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Differs from the first pass's announcement only in the second byte, 2; positions 4
            // and 5 still give 512.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				130,
				0,
				1,
				0,
				8,
				0
			}, new byte[]
			{
				0,
				2,
				0,
				1,
				0,
				2,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Same 512-byte literal as the first pass.
            Shared.USBWriteTransfer(ref aWriter, new byte[]
			{
				150,
				20,
				53,
				28,
				235,
				33,
				168,
				38,
				200,
				42,
				123,
				46,
				219,
				49,
				249,
				52,
				227,
				55,
				161,
				58,
				57,
				61,
				178,
				63,
				14,
				66,
				81,
				68,
				127,
				70,
				152,
				72,
				159,
				74,
				150,
				76,
				126,
				78,
				88,
				80,
				37,
				82,
				230,
				83,
				157,
				85,
				73,
				87,
				235,
				88,
				133,
				90,
				22,
				92,
				159,
				93,
				32,
				95,
				154,
				96,
				14,
				98,
				123,
				99,
				225,
				100,
				66,
				102,
				157,
				103,
				243,
				104,
				68,
				106,
				144,
				107,
				215,
				108,
				25,
				110,
				87,
				111,
				145,
				112,
				199,
				113,
				249,
				114,
				39,
				116,
				82,
				117,
				121,
				118,
				156,
				119,
				189,
				120,
				218,
				121,
				244,
				122,
				11,
				124,
				31,
				125,
				49,
				126,
				63,
				127,
				75,
				128,
				84,
				129,
				91,
				130,
				95,
				131,
				97,
				132,
				97,
				133,
				94,
				134,
				89,
				135,
				82,
				136,
				73,
				137,
				62,
				138,
				49,
				139,
				33,
				140,
				16,
				141,
				253,
				141,
				232,
				142,
				210,
				143,
				185,
				144,
				159,
				145,
				131,
				146,
				102,
				147,
				70,
				148,
				38,
				149,
				4,
				150,
				224,
				150,
				186,
				151,
				148,
				152,
				107,
				153,
				66,
				154,
				23,
				155,
				235,
				155,
				189,
				156,
				142,
				157,
				94,
				158,
				44,
				159,
				249,
				159,
				197,
				160,
				144,
				161,
				89,
				162,
				34,
				163,
				233,
				163,
				175,
				164,
				116,
				165,
				56,
				166,
				251,
				166,
				189,
				167,
				125,
				168,
				61,
				169,
				252,
				169,
				186,
				170,
				118,
				171,
				50,
				172,
				237,
				172,
				167,
				173,
				96,
				174,
				24,
				175,
				207,
				175,
				133,
				176,
				58,
				177,
				239,
				177,
				162,
				178,
				85,
				179,
				7,
				180,
				184,
				180,
				104,
				181,
				24,
				182,
				199,
				182,
				117,
				183,
				34,
				184,
				206,
				184,
				122,
				185,
				37,
				186,
				207,
				186,
				120,
				187,
				33,
				188,
				201,
				188,
				113,
				189,
				23,
				190,
				189,
				190,
				99,
				191,
				7,
				192,
				171,
				192,
				78,
				193,
				241,
				193,
				147,
				194,
				53,
				195,
				213,
				195,
				118,
				196,
				21,
				197,
				180,
				197,
				82,
				198,
				240,
				198,
				141,
				199,
				42,
				200,
				198,
				200,
				98,
				201,
				252,
				201,
				151,
				202,
				49,
				203,
				202,
				203,
				99,
				204,
				251,
				204,
				146,
				205,
				42,
				206,
				192,
				206,
				86,
				207,
				236,
				207,
				129,
				208,
				22,
				209,
				170,
				209,
				61,
				210,
				209,
				210,
				99,
				211,
				245,
				211,
				135,
				212,
				24,
				213,
				169,
				213,
				57,
				214,
				201,
				214,
				89,
				215,
				232,
				215,
				118,
				216,
				4,
				217,
				146,
				217,
				31,
				218,
				172,
				218,
				56,
				219,
				196,
				219,
				80,
				220,
				219,
				220,
				102,
				221,
				240,
				221,
				122,
				222,
				3,
				223,
				140,
				223,
				21,
				224,
				158,
				224,
				37,
				225,
				173,
				225,
				52,
				226,
				187,
				226,
				65,
				227,
				199,
				227,
				77,
				228,
				210,
				228,
				87,
				229,
				220,
				229,
				96,
				230,
				228,
				230,
				104,
				231,
				235,
				231,
				110,
				232,
				240,
				232,
				114,
				233,
				244,
				233,
				118,
				234,
				247,
				234,
				119,
				235,
				248,
				235,
				120,
				236,
				248,
				236,
				119,
				237,
				247,
				237,
				117,
				238,
				244,
				238,
				114,
				239,
				240,
				239,
				110,
				240,
				235,
				240,
				104,
				241,
				229,
				241,
				97,
				242,
				221,
				242,
				89,
				243,
				213,
				243,
				80,
				244,
				203,
				244,
				69,
				245,
				192,
				245,
				58,
				246,
				180,
				246,
				45,
				247,
				166,
				247,
				31,
				248,
				152,
				248,
				16,
				249,
				136,
				249,
				0,
				250,
				120,
				250,
				239,
				250,
				102,
				251,
				221,
				251,
				84,
				252,
				202,
				252,
				64,
				253,
				182,
				253,
				43,
				254,
				160,
				254,
				21,
				255,
				138,
				255,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Third pass: the 190 request's buffer starts 4 and the write after it sends 190,0;
            // the single writes are 201 and 202.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				189,
				2,
				0
			}, new byte[]
			{
				0,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				189,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				190,
				2,
				0
			}, new byte[]
			{
				4,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				190,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				201,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				202,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Second byte 4, the last step of 0, 2, 4; the length bytes again give 512.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				130,
				0,
				1,
				0,
				8,
				0
			}, new byte[]
			{
				0,
				4,
				0,
				1,
				0,
				2,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Same 512-byte literal again, the last of the three.
            Shared.USBWriteTransfer(ref aWriter, new byte[]
			{
				150,
				20,
				53,
				28,
				235,
				33,
				168,
				38,
				200,
				42,
				123,
				46,
				219,
				49,
				249,
				52,
				227,
				55,
				161,
				58,
				57,
				61,
				178,
				63,
				14,
				66,
				81,
				68,
				127,
				70,
				152,
				72,
				159,
				74,
				150,
				76,
				126,
				78,
				88,
				80,
				37,
				82,
				230,
				83,
				157,
				85,
				73,
				87,
				235,
				88,
				133,
				90,
				22,
				92,
				159,
				93,
				32,
				95,
				154,
				96,
				14,
				98,
				123,
				99,
				225,
				100,
				66,
				102,
				157,
				103,
				243,
				104,
				68,
				106,
				144,
				107,
				215,
				108,
				25,
				110,
				87,
				111,
				145,
				112,
				199,
				113,
				249,
				114,
				39,
				116,
				82,
				117,
				121,
				118,
				156,
				119,
				189,
				120,
				218,
				121,
				244,
				122,
				11,
				124,
				31,
				125,
				49,
				126,
				63,
				127,
				75,
				128,
				84,
				129,
				91,
				130,
				95,
				131,
				97,
				132,
				97,
				133,
				94,
				134,
				89,
				135,
				82,
				136,
				73,
				137,
				62,
				138,
				49,
				139,
				33,
				140,
				16,
				141,
				253,
				141,
				232,
				142,
				210,
				143,
				185,
				144,
				159,
				145,
				131,
				146,
				102,
				147,
				70,
				148,
				38,
				149,
				4,
				150,
				224,
				150,
				186,
				151,
				148,
				152,
				107,
				153,
				66,
				154,
				23,
				155,
				235,
				155,
				189,
				156,
				142,
				157,
				94,
				158,
				44,
				159,
				249,
				159,
				197,
				160,
				144,
				161,
				89,
				162,
				34,
				163,
				233,
				163,
				175,
				164,
				116,
				165,
				56,
				166,
				251,
				166,
				189,
				167,
				125,
				168,
				61,
				169,
				252,
				169,
				186,
				170,
				118,
				171,
				50,
				172,
				237,
				172,
				167,
				173,
				96,
				174,
				24,
				175,
				207,
				175,
				133,
				176,
				58,
				177,
				239,
				177,
				162,
				178,
				85,
				179,
				7,
				180,
				184,
				180,
				104,
				181,
				24,
				182,
				199,
				182,
				117,
				183,
				34,
				184,
				206,
				184,
				122,
				185,
				37,
				186,
				207,
				186,
				120,
				187,
				33,
				188,
				201,
				188,
				113,
				189,
				23,
				190,
				189,
				190,
				99,
				191,
				7,
				192,
				171,
				192,
				78,
				193,
				241,
				193,
				147,
				194,
				53,
				195,
				213,
				195,
				118,
				196,
				21,
				197,
				180,
				197,
				82,
				198,
				240,
				198,
				141,
				199,
				42,
				200,
				198,
				200,
				98,
				201,
				252,
				201,
				151,
				202,
				49,
				203,
				202,
				203,
				99,
				204,
				251,
				204,
				146,
				205,
				42,
				206,
				192,
				206,
				86,
				207,
				236,
				207,
				129,
				208,
				22,
				209,
				170,
				209,
				61,
				210,
				209,
				210,
				99,
				211,
				245,
				211,
				135,
				212,
				24,
				213,
				169,
				213,
				57,
				214,
				201,
				214,
				89,
				215,
				232,
				215,
				118,
				216,
				4,
				217,
				146,
				217,
				31,
				218,
				172,
				218,
				56,
				219,
				196,
				219,
				80,
				220,
				219,
				220,
				102,
				221,
				240,
				221,
				122,
				222,
				3,
				223,
				140,
				223,
				21,
				224,
				158,
				224,
				37,
				225,
				173,
				225,
				52,
				226,
				187,
				226,
				65,
				227,
				199,
				227,
				77,
				228,
				210,
				228,
				87,
				229,
				220,
				229,
				96,
				230,
				228,
				230,
				104,
				231,
				235,
				231,
				110,
				232,
				240,
				232,
				114,
				233,
				244,
				233,
				118,
				234,
				247,
				234,
				119,
				235,
				248,
				235,
				120,
				236,
				248,
				236,
				119,
				237,
				247,
				237,
				117,
				238,
				244,
				238,
				114,
				239,
				240,
				239,
				110,
				240,
				235,
				240,
				104,
				241,
				229,
				241,
				97,
				242,
				221,
				242,
				89,
				243,
				213,
				243,
				80,
				244,
				203,
				244,
				69,
				245,
				192,
				245,
				58,
				246,
				180,
				246,
				45,
				247,
				166,
				247,
				31,
				248,
				152,
				248,
				16,
				249,
				136,
				249,
				0,
				250,
				120,
				250,
				239,
				250,
				102,
				251,
				221,
				251,
				84,
				252,
				202,
				252,
				64,
				253,
				182,
				253,
				43,
				254,
				160,
				254,
				21,
				255,
				138,
				255,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // After the third pass come two 192 requests ending 34,1 and 34,0 (buffers 204,85 and
            // 240,85), then the opening group of the method repeats.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				204,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				0,
				2,
				0
			}, new byte[]
			{
				240,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Repeats the first four transfers of the method exactly: the 34,50 request with
            // 89,85, the write 50,89, and two 34,1 requests around a 100 ms pause.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				50,
				2,
				0
			}, new byte[]
			{
				89,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				50,
				89
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				204,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Second 100 ms pause of the script; as before, cancellation is not seen while it
            // lasts.
            Thread.Sleep(100);
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				204,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // The 192 request ending 34,10 gets buffer 192,85 here; the later request ending 34,10
            // that comes after the long run gets buffer 76,85 and ends with fourth byte 1 instead
            // of 0.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				10,
				2,
				0
			}, new byte[]
			{
				192,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }

            // Nine groups of three writes follow. In each, the first write is 81,k with k running
            // 0 to 7 and then 0 again, the second is 93,0, and the third starts with 94 and
            // carries a value that differs from group to group. Every write has its own
            // cancellation check, so a cancel can stop the script after one or two writes of a
            // group.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				81,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }

            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				93,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }

            // Third write of the first group; the 94 values across the nine groups are 128, 138,
            // 35, 76, 0, 0, 202, 148, 17.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				94,
				128
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Second group, k = 1.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				81,
				1
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				93,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				94,
				138
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Third group, k = 2; groups continue in this order up to k = 7.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				81,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				93,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				94,
				35
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				81,
				3
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				93,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				94,
				76
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				81,
				4
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				93,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Fifth group sends 94,0, as does the sixth; these are the only groups whose third
            // write carries zero.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				94,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				81,
				5
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				93,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				94,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				81,
				6
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				93,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				94,
				202
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				81,
				7
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				93,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				94,
				148
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // k returns to 0 for the ninth group, whose third write is 94,17 where the first group
            // with the same k sent 94,128; being later, it is the last write with first byte 94 in
            // the method.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				81,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				93,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				94,
				17
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // These two writes use a request whose fourth byte is 1 instead of 0, unlike every
            // other 64,4,131 request in the method; their payloads are 20,127 and 21,127.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				1,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				20,
				127
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				1,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				21,
				127
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Announces a 260-byte write: positions 4 and 5 read low byte first as 0x0104 = 260,
            // the length of the table below. Four request-and-table pairs follow; their payloads
            // differ only in the second byte, 0, 64, 128, 192, and byte 3 is 16 here, as in
            // readCommand, where the 512-byte passes used 1.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				130,
				0,
				1,
				0,
				8,
				0
			}, new byte[]
			{
				0,
				0,
				0,
				16,
				4,
				1,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 260-byte table; the same literal is sent after each of the four announcements, so
            // changing its length would break the match with all four.
            Shared.USBWriteTransfer(ref aWriter, new byte[]
			{
				32,
				244,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				3,
				8,
				152,
				5,
				92,
				5,
				43,
				5,
				0,
				5,
				222,
				4,
				192,
				4,
				164,
				4,
				139,
				4,
				118,
				4,
				97,
				4,
				77,
				4,
				60,
				4,
				44,
				4,
				27,
				4,
				12,
				4,
				252,
				3,
				239,
				3,
				227,
				3,
				215,
				3,
				203,
				3,
				191,
				3,
				181,
				3,
				170,
				3,
				161,
				3,
				149,
				3,
				140,
				3,
				132,
				3,
				123,
				3,
				114,
				3,
				106,
				3,
				98,
				3,
				89,
				3,
				81,
				3,
				75,
				3,
				67,
				3,
				61,
				3,
				53,
				3,
				48,
				3,
				40,
				3,
				34,
				3,
				27,
				3,
				21,
				3,
				16,
				3,
				10,
				3,
				5,
				3,
				253,
				2,
				248,
				2,
				243,
				2,
				237,
				2,
				232,
				2,
				227,
				2,
				222,
				2,
				219,
				2,
				214,
				2,
				209,
				2,
				204,
				2,
				199,
				2,
				195,
				2,
				190,
				2,
				186,
				2,
				181,
				2,
				178,
				2,
				173,
				2,
				170,
				2,
				165,
				2,
				160,
				2,
				157,
				2,
				153,
				2,
				150,
				2,
				145,
				2,
				142,
				2,
				138,
				2,
				135,
				2,
				132,
				2,
				127,
				2,
				125,
				2,
				120,
				2,
				117,
				2,
				114,
				2,
				110,
				2,
				107,
				2,
				105,
				2,
				102,
				2,
				98,
				2,
				95,
				2,
				92,
				2,
				89,
				2,
				87,
				2,
				83,
				2,
				80,
				2,
				77,
				2,
				75,
				2,
				72,
				2,
				69,
				2,
				67,
				2,
				64,
				2,
				60,
				2,
				58,
				2,
				55,
				2,
				52,
				2,
				50,
				2,
				47,
				2,
				45,
				2,
				42,
				2,
				40,
				2,
				37,
				2,
				35,
				2,
				32,
				2,
				30,
				2,
				27,
				2,
				26,
				2,
				24,
				2,
				21,
				2,
				19,
				2,
				17,
				2,
				14,
				2,
				12,
				2,
				10,
				2,
				7,
				2,
				7,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Second announcement, second byte 64; length bytes still give 260.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				130,
				0,
				1,
				0,
				8,
				0
			}, new byte[]
			{
				0,
				64,
				0,
				16,
				4,
				1,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Same 260-byte literal as the first pair.
            Shared.USBWriteTransfer(ref aWriter, new byte[]
			{
				32,
				244,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				3,
				8,
				152,
				5,
				92,
				5,
				43,
				5,
				0,
				5,
				222,
				4,
				192,
				4,
				164,
				4,
				139,
				4,
				118,
				4,
				97,
				4,
				77,
				4,
				60,
				4,
				44,
				4,
				27,
				4,
				12,
				4,
				252,
				3,
				239,
				3,
				227,
				3,
				215,
				3,
				203,
				3,
				191,
				3,
				181,
				3,
				170,
				3,
				161,
				3,
				149,
				3,
				140,
				3,
				132,
				3,
				123,
				3,
				114,
				3,
				106,
				3,
				98,
				3,
				89,
				3,
				81,
				3,
				75,
				3,
				67,
				3,
				61,
				3,
				53,
				3,
				48,
				3,
				40,
				3,
				34,
				3,
				27,
				3,
				21,
				3,
				16,
				3,
				10,
				3,
				5,
				3,
				253,
				2,
				248,
				2,
				243,
				2,
				237,
				2,
				232,
				2,
				227,
				2,
				222,
				2,
				219,
				2,
				214,
				2,
				209,
				2,
				204,
				2,
				199,
				2,
				195,
				2,
				190,
				2,
				186,
				2,
				181,
				2,
				178,
				2,
				173,
				2,
				170,
				2,
				165,
				2,
				160,
				2,
				157,
				2,
				153,
				2,
				150,
				2,
				145,
				2,
				142,
				2,
				138,
				2,
				135,
				2,
				132,
				2,
				127,
				2,
				125,
				2,
				120,
				2,
				117,
				2,
				114,
				2,
				110,
				2,
				107,
				2,
				105,
				2,
				102,
				2,
				98,
				2,
				95,
				2,
				92,
				2,
				89,
				2,
				87,
				2,
				83,
				2,
				80,
				2,
				77,
				2,
				75,
				2,
				72,
				2,
				69,
				2,
				67,
				2,
				64,
				2,
				60,
				2,
				58,
				2,
				55,
				2,
				52,
				2,
				50,
				2,
				47,
				2,
				45,
				2,
				42,
				2,
				40,
				2,
				37,
				2,
				35,
				2,
				32,
				2,
				30,
				2,
				27,
				2,
				26,
				2,
				24,
				2,
				21,
				2,
				19,
				2,
				17,
				2,
				14,
				2,
				12,
				2,
				10,
				2,
				7,
				2,
				7,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Third announcement, second byte 128.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				130,
				0,
				1,
				0,
				8,
				0
			}, new byte[]
			{
				0,
				128,
				0,
				16,
				4,
				1,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Same 260-byte literal.
            Shared.USBWriteTransfer(ref aWriter, new byte[]
			{
				32,
				244,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				3,
				8,
				152,
				5,
				92,
				5,
				43,
				5,
				0,
				5,
				222,
				4,
				192,
				4,
				164,
				4,
				139,
				4,
				118,
				4,
				97,
				4,
				77,
				4,
				60,
				4,
				44,
				4,
				27,
				4,
				12,
				4,
				252,
				3,
				239,
				3,
				227,
				3,
				215,
				3,
				203,
				3,
				191,
				3,
				181,
				3,
				170,
				3,
				161,
				3,
				149,
				3,
				140,
				3,
				132,
				3,
				123,
				3,
				114,
				3,
				106,
				3,
				98,
				3,
				89,
				3,
				81,
				3,
				75,
				3,
				67,
				3,
				61,
				3,
				53,
				3,
				48,
				3,
				40,
				3,
				34,
				3,
				27,
				3,
				21,
				3,
				16,
				3,
				10,
				3,
				5,
				3,
				253,
				2,
				248,
				2,
				243,
				2,
				237,
				2,
				232,
				2,
				227,
				2,
				222,
				2,
				219,
				2,
				214,
				2,
				209,
				2,
				204,
				2,
				199,
				2,
				195,
				2,
				190,
				2,
				186,
				2,
				181,
				2,
				178,
				2,
				173,
				2,
				170,
				2,
				165,
				2,
				160,
				2,
				157,
				2,
				153,
				2,
				150,
				2,
				145,
				2,
				142,
				2,
				138,
				2,
				135,
				2,
				132,
				2,
				127,
				2,
				125,
				2,
				120,
				2,
				117,
				2,
				114,
				2,
				110,
				2,
				107,
				2,
				105,
				2,
				102,
				2,
				98,
				2,
				95,
				2,
				92,
				2,
				89,
				2,
				87,
				2,
				83,
				2,
				80,
				2,
				77,
				2,
				75,
				2,
				72,
				2,
				69,
				2,
				67,
				2,
				64,
				2,
				60,
				2,
				58,
				2,
				55,
				2,
				52,
				2,
				50,
				2,
				47,
				2,
				45,
				2,
				42,
				2,
				40,
				2,
				37,
				2,
				35,
				2,
				32,
				2,
				30,
				2,
				27,
				2,
				26,
				2,
				24,
				2,
				21,
				2,
				19,
				2,
				17,
				2,
				14,
				2,
				12,
				2,
				10,
				2,
				7,
				2,
				7,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Fourth and last announcement, second byte 192.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				130,
				0,
				1,
				0,
				8,
				0
			}, new byte[]
			{
				0,
				192,
				0,
				16,
				4,
				1,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Same 260-byte literal, the last table upload before the calibration buffers.
            Shared.USBWriteTransfer(ref aWriter, new byte[]
			{
				32,
				244,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				39,
				9,
				3,
				8,
				152,
				5,
				92,
				5,
				43,
				5,
				0,
				5,
				222,
				4,
				192,
				4,
				164,
				4,
				139,
				4,
				118,
				4,
				97,
				4,
				77,
				4,
				60,
				4,
				44,
				4,
				27,
				4,
				12,
				4,
				252,
				3,
				239,
				3,
				227,
				3,
				215,
				3,
				203,
				3,
				191,
				3,
				181,
				3,
				170,
				3,
				161,
				3,
				149,
				3,
				140,
				3,
				132,
				3,
				123,
				3,
				114,
				3,
				106,
				3,
				98,
				3,
				89,
				3,
				81,
				3,
				75,
				3,
				67,
				3,
				61,
				3,
				53,
				3,
				48,
				3,
				40,
				3,
				34,
				3,
				27,
				3,
				21,
				3,
				16,
				3,
				10,
				3,
				5,
				3,
				253,
				2,
				248,
				2,
				243,
				2,
				237,
				2,
				232,
				2,
				227,
				2,
				222,
				2,
				219,
				2,
				214,
				2,
				209,
				2,
				204,
				2,
				199,
				2,
				195,
				2,
				190,
				2,
				186,
				2,
				181,
				2,
				178,
				2,
				173,
				2,
				170,
				2,
				165,
				2,
				160,
				2,
				157,
				2,
				153,
				2,
				150,
				2,
				145,
				2,
				142,
				2,
				138,
				2,
				135,
				2,
				132,
				2,
				127,
				2,
				125,
				2,
				120,
				2,
				117,
				2,
				114,
				2,
				110,
				2,
				107,
				2,
				105,
				2,
				102,
				2,
				98,
				2,
				95,
				2,
				92,
				2,
				89,
				2,
				87,
				2,
				83,
				2,
				80,
				2,
				77,
				2,
				75,
				2,
				72,
				2,
				69,
				2,
				67,
				2,
				64,
				2,
				60,
				2,
				58,
				2,
				55,
				2,
				52,
				2,
				50,
				2,
				47,
				2,
				45,
				2,
				42,
				2,
				40,
				2,
				37,
				2,
				35,
				2,
				32,
				2,
				30,
				2,
				27,
				2,
				26,
				2,
				24,
				2,
				21,
				2,
				19,
				2,
				17,
				2,
				14,
				2,
				12,
				2,
				10,
				2,
				7,
				2,
				7,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }

            // One buffer per colour, each 10192 bytes and zero-filled by the runtime, so bytes the
            // loop below does not reach are sent as zero. The 10192 matches the length announced
            // before each upload.
            byte[] greenBuffer = new byte[10192];
            byte[] redBuffer = new byte[10192];
            byte[] blueBuffer = new byte[10192];
            // Index into the CalVals arrays. It goes up by one for each four bytes written, so
            // offset is always 4 × pixel.
            int pixel = 0;
            // The bound is Shared.getWidth(1200) counted in steps of 4, so the loop writes
            // ceil(getWidth(1200) / 4) entries. With a bound of 10000 it fills offsets 0 to 9996
            // (2500 entries, bytes 0 to 9999) and leaves the last 192 bytes zero. Any bound above
            // 10192 reaches offset 10192, whose four bytes do not fit, and throws
            // IndexOutOfRangeException.
            for (int offset = 0; offset < Shared.getWidth(1200); offset += 4)
            {
                // Each entry is four bytes: the first two bytes BitConverter.GetBytes returns for
                // the zero value, then the first two for the span. BitConverter uses the machine's
                // byte order, so on a little-endian host these are low byte then high byte, and
                // any bytes past the first two are dropped. Example: a value of 300 (0x012C)
                // becomes 44, 1.
                byte[] greenZero = BitConverter.GetBytes(CalVals.GreenZeros[pixel]);
                byte[] greenSpan = BitConverter.GetBytes(CalVals.GreenSpans[pixel]);
                greenBuffer[offset] = greenZero[0];
                greenBuffer[offset + 1] = greenZero[1];
                greenBuffer[offset + 2] = greenSpan[0];
                greenBuffer[offset + 3] = greenSpan[1];
                // Red is built the same way at the same offset, from RedZeros and RedSpans at the
                // same pixel index.
                byte[] redZero = BitConverter.GetBytes(CalVals.RedZeros[pixel]);
                byte[] redSpan = BitConverter.GetBytes(CalVals.RedSpans[pixel]);
                redBuffer[offset] = redZero[0];
                redBuffer[offset + 1] = redZero[1];
                redBuffer[offset + 2] = redSpan[0];
                redBuffer[offset + 3] = redSpan[1];
                // Blue likewise; all three buffers end up with the same layout and differ only in
                // the CalVals arrays they come from.
                byte[] blueZero = BitConverter.GetBytes(CalVals.BlueZeros[pixel]);
                byte[] blueSpan = BitConverter.GetBytes(CalVals.BlueSpans[pixel]);
                blueBuffer[offset] = blueZero[0];
                blueBuffer[offset + 1] = blueZero[1];
                blueBuffer[offset + 2] = blueSpan[0];
                blueBuffer[offset + 3] = blueSpan[1];
                pixel++;
            }

            // The uploads go out red, green, blue, though the loop filled green first. Each is
            // preceded by a 192 request whose sixth byte is 208, 209, 210 in turn and by an
            // eight-byte request whose positions 4 and 5 read low byte first as 0x27D0 = 10192,
            // the buffer length.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				208,
				2,
				0
			}, new byte[]
			{
				10,
                85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Bytes 1 and 2 are 64,1 here; for green they are 224,3 and for blue 128,6, with byte
            // 3 = 16 in all three.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				130,
				0,
				1,
				0,
				8,
				0
			}, new byte[]
			{
				0,
				64,
				1,
				16,
				208,
				39,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Sends the whole 10192-byte red buffer, zero tail included, then pauses 100 ms. No
            // cancellation check runs between this write and the next request.
            Shared.USBWriteTransfer(ref aWriter, redBuffer);
            Thread.Sleep(100);

            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				209,
				2,
				0
			}, new byte[]
			{
				31,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Green announcement: bytes 1 and 2 are 224,3 and the length bytes again give 10192.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				130,
				0,
				1,
				0,
				8,
				0
			}, new byte[]
			{
				0,
				224,
				3,
				16,
				208,
				39,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Green buffer, then the same 100 ms pause.
            Shared.USBWriteTransfer(ref aWriter, greenBuffer);
            Thread.Sleep(100);

            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				210,
				2,
				0
			}, new byte[]
			{
				52,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				130,
				0,
				1,
				0,
				8,
				0
			}, new byte[]
			{
				0,
				128,
				6,
				16,
				208,
				39,
				0,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Blue buffer, last of the three; the long run of single writes starts right after the
            // pause.
            Shared.USBWriteTransfer(ref aWriter, blueBuffer);
            Thread.Sleep(100);

            // A long run of single writes follows, each with its own two-byte payload. Their first
            // bytes rise from 1 to 255 but skip values (7, 11 and 13 to 16 are among those
            // absent), so each write is tied to its literal, not its position. The run goes out in
            // the order shown, with a cancellation check after every write. This first write,
            // 1,162, is sent again after the read loop, while the closing sequence before the loop
            // sends 1,163.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				1,
				162
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				2,
				144
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 3,191 is one of only two writes in the method whose payload starts with 3; the
            // other, 3,131, is sent later only when the IntegratedLamp setting is false.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				3,
				191
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				4,
				3
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				5,
				8
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				6,
				88
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				8,
				16
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				9,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				10,
				192
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				12,
				18
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				17,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				18,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 19,15 is followed by 20,0, 21,128 and 22,16; the first bytes 20 and 21 also appear
            // earlier in the two writes that used fourth byte 1.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				19,
				15
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				20,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				21,
				128
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				22,
				16
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				23,
				4
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				24,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				25,
				1
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				26,
				48
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				27,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				28,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				29,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				30,
				16
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				31,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				32,
				12
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				33,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				34,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				35,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				36,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				37,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 38,38 and 39,169 are among the few writes in this stretch whose second byte is
            // neither zero nor small.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				38,
				38
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				39,
				169
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				40,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				41,
				14
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				42,
				238
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				43,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				44,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				45,
				88
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // The first payload byte jumps here from 45 to 59, and the writes from 64 to 73 that
            // follow all carry 0.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				59,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				60,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				61,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				62,
				1
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				63,
				25
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				64,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				65,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				66,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				67,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				68,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				69,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				70,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				71,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				72,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				73,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Another jump, from 73 to 79, then to 82; 81 is absent here but appears earlier as
            // the first write of each of the nine groups.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				79,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				82,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 83, 84 and 85 carry 2, 4 and 6; 86 to 89 that follow each carry 4.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				83,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				84,
				4
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				85,
				6
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // A 1 ms pause between the writes starting 85 and 86; besides the one between 146 and
            // 147 it is the only delay inside this run. It blocks this thread, and no check runs
            // during it.
            Thread.Sleep(1);
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				86,
				4
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				87,
				4
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				88,
				4
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				89,
				4
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				90,
				26
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				91,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				92,
				192
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // The first byte jumps from 92 to 95: 93 and 94 are not written in this run, only in
            // the nine groups earlier.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				95,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				96,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				97,
				32
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				98,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				99,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				100,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				101,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				102,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				103,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				104,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				105,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				106,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				107,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				108,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 109,208 is one of two writes in the run carrying 208; the other is 127,208.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				109,
				208
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				110,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				111,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				112,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				113,
				8
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				114,
				8
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				115,
				10
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				116,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				117,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				118,
				15
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				119,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				120,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				121,
				159
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				122,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				123,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 124,85 and, a little later, 126,10 and 127,208 sit among zero-valued writes.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				124,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				125,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				126,
				10
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				127,
				208
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				128,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				129,
				16
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				130,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				131,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				132,
				25
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				133,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				134,
				10
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				135,
				13
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				136,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 137,101 and the writes up to 146 carry a mix of small and larger values, ending with
            // 146,104 just before the second 1 ms pause.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				137,
				101
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				138,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				139,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				140,
				23
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				141,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				142,
				3
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				143,
				64
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				144,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				145,
				2
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				146,
				104
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Second 1 ms pause, between the writes starting 146 and 147; as with the first,
            // cancellation is not seen during it.
            Thread.Sleep(1);
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				147,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				148,
				10
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				149,
				24
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				150,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				151,
				154
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				152,
				33
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				153,
				31
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				154,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				155,
				128
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				156,
				128
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				157,
				63
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				158,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				159,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				160,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				161,
				48
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				162,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				163,
				4
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				164,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // From 165 to 177 the odd first bytes carry 130 or 8 and the even ones carry 0:
            // 165,130, 167,8, 169,8, then 171 to 177 each with 130.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				165,
				130
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				166,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				167,
				8
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				168,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				169,
				8
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				170,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				171,
				130
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				172,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				173,
				130
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				174,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				175,
				130
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				176,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				177,
				130
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				178,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				179,
				3
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				180,
				67
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				181,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				182,
				6
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				183,
				164
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				184,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // The first byte jumps from 184 to 187, and 188 carries 255, the only 255 payload in
            // the run.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				187,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				188,
				255
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				189,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 189,0 and 190,7 reuse the first bytes the upload passes used; those passes sent 190
            // with 6, 4 and 0, and this 190,7 is the last write starting 190 before reading.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				190,
				7
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Jumps from 190 to 195, then from 196 to 211; 211 to 217 all carry 0.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				195,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				196,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				211,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				212,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				213,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				214,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				215,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				216,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				217,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Jumps from 217 to 248; 248 carries 1 and the rest of the run carries 0.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				248,
				1
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				249,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				250,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				251,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				252,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Last write of the run, 255,0; 253 and 254 are not written.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				255,
				0
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Closing sequence before reading. The 34,50 request goes out with buffer 89,85 as at
            // the start, but the write after it is 50,91 instead of 50,89; after reading, the
            // script sends 50,89 again.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				50,
				2,
				0
			}, new byte[]
			{
				89,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				50,
				91
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 13,5 is the only write starting with 13 in the method; the run above skipped 13.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				13,
				5
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				162,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 1,163 differs from the 1,162 the run started with; the post-read sequence sends
            // 1,162 again.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				1,
				163
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 15,1 is the only write starting with 15; a 100 ms pause follows before the next
            // request.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				15,
				1
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(100);
            // Three 192 requests ending 34,8, 34,9 and 34,10, with buffers starting 0, 0 and 76;
            // they use fourth byte 1, unlike the earlier request ending 34,10.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				8,
				2,
				0
			}, new byte[]
			{
				0,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				9,
				2,
				0
			}, new byte[]
			{
				0,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				10,
				2,
				0
			}, new byte[]
			{
				76,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Three 34,1 requests with buffers starting 205, 237, 173, separated by 3 ms pauses,
            // then a 101 ms pause before the next request.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				205,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(3);
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				237,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Thread.Sleep(3);
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				173,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // The longest single pause after the table uploads; like the others it blocks this
            // thread and hides any cancel until the next check.
            Thread.Sleep(101);
            // 192 requests ending 34,2, 34,3 and 34,4 with buffer 0,85; the read loop later
            // repeats the 34,3 and 34,4 requests on every pass.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				2,
				2,
				0
			}, new byte[]
			{
				0,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				3,
				2,
				0
			}, new byte[]
			{
				0,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				4,
				2,
				0
			}, new byte[]
			{
				0,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Unlike every other 192 request in the method, this one ends in 1 rather than 0; the
            // loop's statusRequest5 has the same bytes with 0 at the end.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				5,
				2,
				1
			}, new byte[]
			{
				1,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }

            // When the IntegratedLamp setting is false one extra write, 3,131, is sent here; when
            // it is true nothing is sent at this point. The setting is read at this moment, so a
            // change made earlier in the scan still counts.
            if (Settings.Default.IntegratedLamp == false)
            {
                Shared.USBControlTransfer(ref aDevice, new byte[]
			    {
				    64,
				    4,
				    131,
				    0,
				    0,
				    0,
				    2,
				    0
			    }, new byte[]
			    {
				    3,
                    131
			    });
            }
            // Last check before the polling loop; a cancel caught here still throws, after which
            // no chunk has been requested.
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }

            // Replaces the shared list a second time with an empty list of the same capacity; it
            // is replaced once more two statements later, so the list in Shared.bytesRead when the
            // image step runs is the one created there, unless Shared assigns the field itself.
            Shared.bytesRead = new List<byte>(imageByteCount);
            // chunkSize's two bytes in machine order; for 52,500 (0xCD14) on a little-endian host
            // that is 20, 205.
            byte[] chunkSizeBytes = BitConverter.GetBytes(chunkSize);
            // Reading is mapped onto progress 30 to 100, each byte worth 70 / imageByteCount. For
            // 26,250,000 bytes one chunk of 52,500 adds 0.14, so progress shows 30 after the first
            // chunk (30.14 truncated) and 65 after 250 chunks. With imageByteCount zero this is
            // Infinity, but the loop then never runs.
            float progress = 30f;
            float progressPerByte = 70f / imageByteCount;
            // Sets the shared USBControlTransferDelay to 10 for the polling loop and every
            // transfer after it. It is not put back when Execute returns or throws, so later
            // Shared calls keep 10 until something else assigns it.
            Shared.USBControlTransferDelay = 10;
            if (!Common.Calibrating)
            {
                // Marks the start of reading at 30; outside calibration this is the first progress
                // value raised by this method other than -1.
                RaiseProgressChangedEvent(30f);
            }
            Shared.bytesRead = new List<byte>(imageByteCount);

            // Payload for the per-chunk request: byte 3 is 16, as in the 260-byte and calibration
            // announcements, and positions 4 and 5 hold chunkSize's bytes, matching the number of
            // bytes read right after it.
            byte[] readCommand = new byte[8]
			{
				0,
				0,
				0,
				16,
				chunkSizeBytes[0],
				chunkSizeBytes[1],
				0,
				0
			};
            // Request arrays for the two status transfers, built once and reused on every pass;
            // their sixth bytes are 4 and 5.
            byte[] statusRequest4 = new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				4,
				2,
				0
			};
            byte[] statusRequest5 = new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				5,
				2,
				0
			};
            // Both status buffers start with first byte 0 and are reused across passes. A chunk is
            // read only when status4[0] or status5[0] is non-zero after the two status transfers;
            // a non-zero byte left from one pass stays for the next unless the transfer writes
            // over it.
            byte[] status4 = new byte[2]
			{
				0,
				85
			};
            byte[] status5 = new byte[2]
			{
				0,
				85
			};
            // Counts chunks requested, in bytes: it goes up by chunkSize after each read, whatever
            // the read returned.
            int bytesDone = 0;
            // The loop ends only when the chunk total reaches imageByteCount or cancellation is
            // requested. If the status bytes stay zero and nobody cancels, it keeps polling.
            // Because it counts whole chunks, bytesDone ends at the first multiple of chunkSize at
            // or above imageByteCount. For 26,836,200 bytes in chunks of 53550, that is 502 chunks
            // and 26,882,100 bytes.
            while (bytesDone < imageByteCount)
            {
                // A fresh buffer on every pass, so whatever the previous pass's 34,3 transfer left
                // in it is dropped; the two status buffers, by contrast, persist.
                byte[] request3 = new byte[2]
			    {
				    16,
				    85
			    };
                Shared.USBControlTransfer(ref aDevice, new byte[]
			    {
				    192,
				    4,
				    142,
				    1,
				    34,
				    3,
				    2,
				    0
			    }, request3);
                // Order within one pass: the 34,3 request, the 34,4 and 34,5 status requests, at
                // most one chunk read, a progress update and a cancellation look. When both status
                // bytes are zero the pass reads nothing and the loop goes straight round again,
                // with no pause in this code apart from any Shared adds.
                Shared.USBControlTransfer(ref aDevice, statusRequest4, status4);
                Shared.USBControlTransfer(ref aDevice, statusRequest5, status5);
                if (status4[0] != 0 || status5[0] != 0)
                {
                    // Rewrites positions 4 and 5 with chunkSize's bytes, the same bytes put there
                    // when readCommand was built, so the command is identical for every chunk
                    // unless something else changes readCommand.
                    byte[] sizeBytes = BitConverter.GetBytes(chunkSize);
                    readCommand[4] = sizeBytes[0];
                    readCommand[5] = sizeBytes[1];
                    // Sends the static request with readCommand as payload, then reads chunkSize
                    // bytes through the reader. Both use the same chunkSize, so the count read
                    // matches the count announced.
                    Shared.USBControlTransfer(ref aDevice, byteMoveForwardAndScanMaybe, readCommand);
                    Shared.USBReadTransferEx(ref aReader, chunkSize);
                    // Adds the full chunk size even if the read returned fewer bytes, so the
                    // loop's end depends only on how many reads were made.
                    bytesDone += chunkSize;
                }

                // Progress is recomputed from bytesDone on every pass, including passes that read
                // nothing, so idle passes raise the same value again. The int cast truncates:
                // 30.14 becomes 30.
                if (!Common.Calibrating)
                {
                    progress = 30f + bytesDone * progressPerByte;
                    RaiseProgressChangedEvent((int)progress);
                }

                // Inside the loop a cancel only breaks out. The exception comes from the check
                // after the next transfer, so one more request goes to the device after the cancel
                // before Execute throws.
                if (backgroundWorker.CancellationPending == true)
                {
                    break;
                }
            }

            // After reading, the 34,50 request goes out with buffer 91,85 (before reading it was
            // 89,85), and the write after it sends 50,89, the payload used at the start, where the
            // write just before the loop sent 50,91.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				50,
				2,
				0
			}, new byte[]
			{
				91,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				50,
				89
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Alternating 192 requests ending 34,1 and 34,0 follow with buffers starting 253, 243,
            // 245, 115, 213, 113, 212, 112, interrupted once by the write 1,162, which repeats the
            // first write of the long run.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				253,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				0,
				2,
				0
			}, new byte[]
			{
				243,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // 1,162 here against the 1,163 sent before reading; it is the only single write
            // between the loop and the last 34,50 pair.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				1,
				162
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				245,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				0,
				2,
				0
			}, new byte[]
			{
				115,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				213,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				0,
				2,
				0
			}, new byte[]
			{
				113,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				212,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				0,
				2,
				0
			}, new byte[]
			{
				112,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // The opening pair appears one last time: 34,50 with 89,85, then 50,89, then a final
            // 34,1 request with buffer 212,85.
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				0,
				34,
				50,
				2,
				0
			}, new byte[]
			{
				89,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				64,
				4,
				131,
				0,
				0,
				0,
				2,
				0
			}, new byte[]
			{
				50,
				89
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            Shared.USBControlTransfer(ref aDevice, new byte[]
			{
				192,
				4,
				142,
				1,
				34,
				1,
				2,
				0
			}, new byte[]
			{
				212,
				85
			});
            if (backgroundWorker.CancellationPending == true)
            {
                RaiseProgressChangedEvent(-1);
                throw new Exception("Aborted!");
            }
            // Looks at the flag once more: if a cancel arrived after the previous check, the image
            // helpers are skipped and Execute returns normally, with no -1 progress and no
            // exception.
            if (backgroundWorker.CancellationPending == false)
            {
                // Runs during calibration as well; only the finalize step and the final progress
                // of 100 are limited to normal scans. It gets the list currently in
                // Shared.bytesRead together with 300 and aHeight.
                Shared.UpdateScanImage100to600DPI(Shared.bytesRead, 300, aHeight);
                if (!Common.Calibrating)
                {
                    // finalizeImage takes aHeight and 300 in the opposite order from the call
                    // above; progress 100 is raised only after it returns, so an exception there
                    // leaves the last reported value below 100.
                    Shared.finalizeImage(aHeight, 300);
                    RaiseProgressChangedEvent(100);
                }
            }
        }
    }
}

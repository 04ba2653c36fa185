using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using TorvaRo.Scanner.Beta;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorvaRo.Tests
{
    /// <summary>
    /// Attaches the scanner stand-in to data a test makes, and opens it as MainForm's worker does.
    /// </summary>
    static class TestScanner
    {
        public static readonly List<float> Progress = new List<float>();
        private static string dataFile;

        /// <summary>Colour of pixel x, y in the test data: red, green, blue.</summary>
        public static byte[] Pattern(int x, int y)
        {
            return new byte[] { (byte)(x * 7 + y), (byte)((x + 3 * y) ^ 0x55), (byte)(250 - x % 200) };
        }

        /// <summary>
        /// Raw scan lines: each line is width red bytes, then green, then blue. With split, each
        /// colour's line carries the even pixels in its first half and the odd ones in its second,
        /// as at 1200 DPI.
        /// </summary>
        public static void Attach(int width, int lines, Func<int, int, byte[]> colour, bool split = false)
        {
            AttachBytes(Lines(width, lines, colour, split));
        }

        public static byte[] Lines(int width, int lines, Func<int, int, byte[]> colour, bool split)
        {
            byte[] data = new byte[width * 3 * lines];
            for (int y = 0; y < lines; y++)
                for (int x = 0; x < width; x++)
                {
                    int position = split ? (x % 2 == 0 ? x / 2 : width / 2 + x / 2) : x;
                    byte[] c = colour(x, y);
                    for (int plane = 0; plane < 3; plane++)
                        data[(y * 3 + plane) * width + position] = c[plane];
                }
            return data;
        }

        public static void AttachBytes(byte[] data)
        {
            Detach();
            dataFile = Path.Combine(Path.GetTempPath(), "torvaro-test-" + Guid.NewGuid() + ".raw");
            File.WriteAllBytes(dataFile, data);
            Environment.SetEnvironmentVariable("SCANNER_STANDIN_IMAGE", dataFile);
            ListenToProgressOnly();
        }

        public static void Detach()
        {
            Environment.SetEnvironmentVariable("SCANNER_STANDIN_IMAGE", null);
            if (dataFile != null)
                File.Delete(dataFile);
            dataFile = null;
        }

        /// <summary>
        /// Drops the progress handlers of forms made by earlier tests and records progress here.
        /// </summary>
        public static void ListenToProgressOnly()
        {
            typeof(BaseScan).GetField("ProgressChanged", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Progress.Clear();
            BaseScan.ProgressChanged += e => Progress.Add(e.Status());
        }

        public static IUsbDevice Open(out UsbEndpointWriter writer, out UsbEndpointReader reader)
        {
            UsbDevice usbDevice = UsbDevice.OpenUsbDevice(new UsbDeviceFinder(0x04A9, 0x190F));
            IUsbDevice device = usbDevice as IUsbDevice;
            device.SetConfiguration(1);
            device.ClaimInterface(0);
            reader = usbDevice.OpenEndpointReader(ReadEndpointID.Ep01, 512, EndpointType.Bulk);
            writer = usbDevice.OpenEndpointWriter(WriteEndpointID.Ep02, EndpointType.Bulk);
            return device;
        }

        public static BackgroundWorker Worker()
        {
            return new BackgroundWorker { WorkerSupportsCancellation = true };
        }
    }

    /// <summary>Reaches MainForm's private parts the way its menu and worker do.</summary>
    static class Reach
    {
        public static MainForm Create()
        {
            MainForm form = new MainForm();
            form.Show();
            System.Windows.Forms.Application.DoEvents();
            return form;
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}

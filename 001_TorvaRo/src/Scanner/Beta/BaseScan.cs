/*
 * Holds scan state shared through static members: a progress event carrying a float status, byte
 * lists for image data and for data to clean, an input buffer and a processed-byte counter.
 * PreExecute replaces the lists and the buffer with empty ones and calls Shared.ClearBitmap with
 * the DPI and height; it does not reset bytesProcessed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LibUsbDotNet;
using LibUsbDotNet.Main;

using Image = System.Drawing.Image;
using Microsoft.Win32;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Diagnostics.Eventing.Reader;
using TorvaRo.Properties;
using TorvaRo.Utils;
using System.Drawing;

namespace TorvaRo.Scanner.Beta
{
  class BaseScan
  {

    public class ProgressChangedArgs : EventArgs
    {

      private float status;

      public ProgressChangedArgs(float m)
      {
        this.status = m;
      }

      public float Status()
      {
        return status;
      }
    }

    static public event ProgressChangedHandler ProgressChanged;
    public delegate void ProgressChangedHandler(ProgressChangedArgs ca);

    public static void RaiseProgressChangedEvent(float aCommandNumber)
    {
      // A handler must be subscribed before this is called, because the event is invoked directly
      // with no null check.
      ProgressChanged(new ProgressChangedArgs(aCommandNumber));
    }


    public static  List<byte> imageBytes= new List<byte>();
    public static List<byte> bytesToClean = new List<byte>();
    public static byte[] inBuffer = new byte[0];

    public static int bytesProcessed = 0;

    public static void PreExecute(int aDPI, int height)
    {            
      inBuffer = new byte[0];
      imageBytes = new List<byte>();
      bytesToClean = new List<byte>();
      Shared.ClearBitmap(aDPI, height);
    }
  }
}

// Stand-in for the Windows 7 multitouch library (not served by NuGet), written from ScanCanvas's
// calls. These machines have no touch screen, so a TouchHandler never raises its events; the
// ManipulationProcessor (Manipulation.cs) works for real on the points it is given.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Windows7.Multitouch
{
    public class TouchEventArgs : EventArgs
    {
        public int Id { get; private set; }

        public Point Location { get; private set; }
    }

    /// <summary>Touch input of one control. Without a touch screen no touch ever arrives.</summary>
    public class TouchHandler
    {
        protected TouchHandler(Control control)
        {
            Control = control;
        }

        /// <summary>The control whose touches this handler would report.</summary>
        public Control Control { get; private set; }

        // Never raised here: there is no touch screen to report a touch.
#pragma warning disable 67
        public event EventHandler<TouchEventArgs> TouchDown;
        public event EventHandler<TouchEventArgs> TouchUp;
        public event EventHandler<TouchEventArgs> TouchMove;
#pragma warning restore 67
    }
}

namespace Windows7.Multitouch.WinForms
{
    public static class Factory
    {
        /// <summary>Creates a handler of type T for the control.</summary>
        public static T CreateHandler<T>(Control control) where T : TouchHandler
        {
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { control }, null);
        }
    }
}

using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorvaRo.Controls
{
    /// <summary>
    /// Countdown to the next automatic scan. It shows the time left until StartTime plus the
    /// interval, and raises TimeElapsed once when that time is reached while the control is
    /// enabled and not paused. Setting StartTime starts the next interval.
    /// </summary>
    public partial class AutoRepeat : UserControl
    {
        public event EventHandler TimeElapsed;

        private DateTime startTime = DateTime.MinValue;
        private long interval;
        private bool paused;
        private DateTime pausedAt = DateTime.MinValue;
        private bool elapsedRaised;

        public AutoRepeat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When the current interval began.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StartTime
        {
            get { return startTime; }
            set
            {
                startTime = value;
                elapsedRaised = false;
                UpdateCountdown();
            }
        }

        /// <summary>
        /// The interval between scans, in TimeSpan ticks.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long MinutesRemaining
        {
            get { return interval; }
            set
            {
                interval = value;
                elapsedRaised = false;
                UpdateCountdown();
            }
        }

        /// <summary>
        /// While paused the countdown holds; when it resumes, the time spent paused is added to
        /// the interval that was running.
        /// </summary>
        public bool Paused
        {
            get { return paused; }
            set
            {
                if (value && !paused)
                {
                    pausedAt = DateTime.Now;
                }
                else if (!value && paused && pausedAt > startTime)
                {
                    startTime += DateTime.Now - pausedAt;
                }
                paused = value;
                UpdateCountdown();
            }
        }

        private void timerCountdown_Tick(object sender, EventArgs e)
        {
            UpdateCountdown();
        }

        /// <summary>
        /// Shows the time left and raises TimeElapsed when it has run out.
        /// </summary>
        internal void UpdateCountdown()
        {
            DateTime now = paused ? pausedAt : DateTime.Now;
            TimeSpan left = TimeSpan.Zero;
            if (startTime != DateTime.MinValue && startTime.AddTicks(interval) > now)
                left = startTime.AddTicks(interval) - now;

            lblHeader.Text = paused ? "Auto Repeat Paused" : "Auto Repeat";
            TimeSpan shown = TimeSpan.FromSeconds(Math.Ceiling(left.TotalSeconds));
            lblTime.Text = string.Format("Next scan in {0:00}:{1:00}:{2:00}", (int)shown.TotalHours, shown.Minutes, shown.Seconds);

            if (left == TimeSpan.Zero && startTime != DateTime.MinValue && Enabled && !paused && !elapsedRaised)
            {
                elapsedRaised = true;
                if (TimeElapsed != null)
                    TimeElapsed(this, EventArgs.Empty);
            }
        }
    }
}

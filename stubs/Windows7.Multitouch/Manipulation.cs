// Stand-in for the Windows 7 multitouch library (not served by NuGet): the manipulation processor
// ScanCanvas uses for pinch zoom. It tracks the touch points it is given and reports how far
// they spread apart (expansion) around their centre.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Windows7.Multitouch.Manipulation
{
    [Flags]
    public enum ProcessorManipulations
    {
        TranslateX = 1,
        TranslateY = 2,
        Scale = 4
    }

    public class ManipulationDeltaEventArgs : EventArgs
    {
        public ManipulationDeltaEventArgs(PointF location, float expansionDelta, float cumulativeExpansion)
        {
            Location = location;
            ExpansionDelta = expansionDelta;
            CumulativeExpansion = cumulativeExpansion;
        }

        /// <summary>The centre of the touch points.</summary>
        public PointF Location { get; private set; }

        /// <summary>Change of the points' mean distance from their centre since the last delta.</summary>
        public float ExpansionDelta { get; private set; }

        /// <summary>Change of that distance since the manipulation started.</summary>
        public float CumulativeExpansion { get; private set; }
    }

    public class ManipulationCompletedEventArgs : EventArgs
    {
    }

    public class ManipulationProcessor
    {
        private readonly ProcessorManipulations supported;
        private readonly Dictionary<uint, PointF> points = new Dictionary<uint, PointF>();
        private PointF lastCentre;
        private float lastSpread;
        private float startSpread;

        public ManipulationProcessor(ProcessorManipulations supportedManipulations)
        {
            supported = supportedManipulations;
        }

        /// <summary>
        /// The radius around the centre inside which a single point turns rather than moves; kept
        /// for callers, as this processor reports no rotation.
        /// </summary>
        public float PivotRadius { get; set; }

        public event EventHandler<ManipulationDeltaEventArgs> ManipulationDelta;
        public event EventHandler<ManipulationCompletedEventArgs> ManipulationCompleted;

        public void ProcessDown(uint id, PointF location)
        {
            if (points.Count > 0)
                ReportDelta();
            points[id] = location;
            Restart();
        }

        public void ProcessMove(uint id, PointF location)
        {
            if (!points.ContainsKey(id))
                return;
            points[id] = location;
            ReportDelta();
        }

        public void ProcessUp(uint id, PointF location)
        {
            if (!points.ContainsKey(id))
                return;
            points[id] = location;
            ReportDelta();
            points.Remove(id);
            if (points.Count == 0)
            {
                EventHandler<ManipulationCompletedEventArgs> completed = ManipulationCompleted;
                if (completed != null)
                    completed(this, new ManipulationCompletedEventArgs());
            }
            else
            {
                // The remaining points carry on from where they are, without a jump.
                float cumulative = lastSpread - startSpread;
                Restart();
                startSpread = lastSpread - cumulative;
            }
        }

        private void Restart()
        {
            lastCentre = Centre();
            lastSpread = Spread(lastCentre);
            startSpread = lastSpread;
        }

        private PointF Centre()
        {
            float x = 0, y = 0;
            foreach (PointF p in points.Values)
            {
                x += p.X;
                y += p.Y;
            }
            return new PointF(x / points.Count, y / points.Count);
        }

        private float Spread(PointF centre)
        {
            float sum = 0;
            foreach (PointF p in points.Values)
                sum += (float)Math.Sqrt((p.X - centre.X) * (p.X - centre.X) + (p.Y - centre.Y) * (p.Y - centre.Y));
            return sum / points.Count;
        }

        private void ReportDelta()
        {
            PointF centre = Centre();
            float spread = Spread(centre);
            bool scale = (supported & ProcessorManipulations.Scale) != 0 && points.Count > 1;
            bool moved = ((supported & ProcessorManipulations.TranslateX) != 0 && centre.X != lastCentre.X)
                || ((supported & ProcessorManipulations.TranslateY) != 0 && centre.Y != lastCentre.Y);
            float expansion = scale ? spread - lastSpread : 0;
            lastCentre = centre;
            lastSpread = spread;
            EventHandler<ManipulationDeltaEventArgs> delta = ManipulationDelta;
            if (delta != null && (moved || expansion != 0))
                delta(this, new ManipulationDeltaEventArgs(centre, expansion, scale ? spread - startSpread : 0));
        }
    }
}

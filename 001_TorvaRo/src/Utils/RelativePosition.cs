/*
 * Offset, distance and degree bearing, filled by GeometryUtil.GetRelativePosition.
 */
using System.Drawing;

namespace TorvaRo.Utils
{
    public class RelativePosition
    {
        public PointF Position { get; set; }

        public double Distance { get; set; }

        public double Angle { get; set; }
    }
}

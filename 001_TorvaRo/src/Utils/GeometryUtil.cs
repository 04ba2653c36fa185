/*
 * Static geometry and signal helpers for peak search in float lists, aspect-ratio scaling, point
 * offsets, distances and bearings, degree and radian conversion, and cylinder formulas. The two
 * peak finders scan every interior index. At each one they grow a strictly monotone run on each
 * side and report the widest run as a FindPeaksResult, whose Size and IsValid let callers judge
 * it. GetRelativePosition passes an offset to the private distance and angle overloads and packs
 * the three results into a RelativePosition. The angle helpers do not share one convention.
 * GetAngle puts 0 toward negative Y and 90 toward positive X, while MoveDistanceTowardsAngle,
 * XYToDegrees and PointPairToBearingDegrees put 0 toward positive X and 90 toward positive Y.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System;
using System.Windows.Forms;

namespace TorvaRo.Utils
{
    public class GeometryUtil
    {
        /// <summary>
        /// Static function that collects the values of a list that equal the list's minimum,
        /// provided that minimum lies more than one percent below the list's maximum.
        /// </summary>
        /// <param name="values">List of values to search for peaks in</param>
        /// <param name="rangeOfPeaks">Not used</param>
        /// <returns>Returns the values that were found</returns>
        public static List<float> FindPeaks(List<float> values, float rangeOfPeaks)
        {
            List<float> foundPeaks = new List<float>();
            float minDeltaPercentage = .01f;

            // Every element is compared, and an empty list gives an empty result. Each index equal
            // to the minimum adds one entry, so repeated minima repeat in the output.
            for (int i = 0; i < values.Count; i++)
            {
                float value = values[i];
                // The minimum and maximum are taken over the whole list on each pass, so the
                // threshold test is the same for every index and only the equality with the
                // current value varies.
                float minValue = values.Min();
                // A minimum qualifies only when it lies more than 1% below the maximum. With
                // maximum 100, a minimum of 98 gives 1 - 0.98 = 0.02 and is kept, while 99.5 gives
                // 0.005 and nothing is returned.
                if ((value == minValue) && ((1 - minValue / values.Max()) > minDeltaPercentage))
                {
                    foundPeaks.Add(value);
                }
            }

            return foundPeaks;
        }

        /// <summary>
        /// Index span of a run found by FindLargestPositivePeak or FindLargestNegativePeak.
        /// FirstIndex and LastIndex bound it, and MiddleIndex is where the two monotone sides meet.
        /// A fresh instance has all three at 0.
        /// </summary>
        public class FindPeaksResult
        {
            public int FirstIndex;
            public int MiddleIndex;
            public int LastIndex;

            /// <summary>
            /// Counts the indices from FirstIndex through LastIndex, so 2 to 6 gives 5. When
            /// FirstIndex and LastIndex sum to zero, as on the all-zero default result, it returns
            /// 0.
            /// </summary>
            public int Size()
            {
                int ret = 0;
                if ((LastIndex + FirstIndex) != 0)
                {
                    ret = LastIndex - FirstIndex + 1;
                }

                return ret;
            }

            /// <summary>
            /// The first branch rejects results with FirstIndex and LastIndex below 1 and
            /// MiddleIndex below 3, which covers the all-zero default. The others reject a middle
            /// fewer than two indices from either end: 2, 5, 9 passes, while 2, 3, 9 fails on the
            /// left side.
            /// </summary>
            public bool IsValid()
            {
                bool ret = true;
                if (FirstIndex < 1 && MiddleIndex < 3 && LastIndex < 1)
                {
                    ret = false;
                }
                else if ((LastIndex - MiddleIndex) < 2)
                {
                    ret = false;
                }
                else if ((MiddleIndex - FirstIndex) < 2)
                {
                    ret = false;
                }

                return ret;

            }
        }

        /// <summary>
        /// Finds the widest stretch that rises strictly into an index and then falls strictly away
        /// from it. A list with fewer than three values returns the all-zero default, as does one
        /// where no interior index has a strict rise on its left or a strict fall on its right.
        /// </summary>
        public static FindPeaksResult FindLargestPositivePeak(List<float> aNumbers)
        {
            float cMaxSlope = -1;
            float cMinSlope = -1;
            int firstIndex = 0;
            int size = 0;
            int lastIndex = -1;
            bool wasHighSlope = false;
            FindPeaksResult findPeaks = new FindPeaksResult();

            //Find the range where the wave is primarily increasing rather than decreasing
            for (int x = 1; x < aNumbers.Count - 1; x++)
            {
                int lower = x - 3;
                if ((x - 3) < 0)
                {
                    lower = 3 + (x - 3);
                }
                int upper = Math.Min(aNumbers.Count - x - 1, 3);
                int steps = Math.Min(lower, upper);

                float prevVals = aNumbers.GetRange(x - steps, steps + 1).Average();
                float firstHigher = aNumbers.GetRange(x, steps + 1).Average();
                if (wasHighSlope)
                {
                    if (prevVals >= firstHigher)
                    {
                        cMinSlope++;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    if (prevVals <= firstHigher)
                    {
                        cMaxSlope++;
                    }
                    else
                    {
                        wasHighSlope = true;
                        cMinSlope++;
                    }
                }
            }

            //Now find the endpoints of that range
            for (int x = 1; x < aNumbers.Count - 1; x++)
            {
                // For each interior x, walk left while values keep rising toward x and right while
                // they keep falling. A side that does not move ends at x itself.
                firstIndex = x;
                lastIndex = x;
                for (int z = x; z > 0; z--)
                {
                    if (aNumbers[z - 1] < aNumbers[z])
                    {
                        firstIndex = z - 1;
                        cMaxSlope = aNumbers[z];
                    }
                    else
                    {
                        break;
                    }
                }

                // Stops before the last index so that z + 1 stays in range.
                for (int z = x; z < aNumbers.Count - 1; z++)
                {
                    if (aNumbers[z + 1] < aNumbers[z])
                    {
                        lastIndex = z + 1;
                        cMinSlope = aNumbers[z];
                    }
                    else
                    {
                        break;
                    }
                }

                // Only a strictly wider span replaces the stored result, so among equal spans the
                // lowest x wins. For [1, 3, 5, 4, 2], x = 1 gives span 1. Then x = 2 walks left to
                // 0 and right to 4, giving span 4 and the result 0, 2, 4.
                if ((lastIndex - firstIndex) > size)
                {
                    findPeaks = new FindPeaksResult();
                    findPeaks.FirstIndex = firstIndex;
                    findPeaks.LastIndex = lastIndex;
                    findPeaks.MiddleIndex = x;
                    size = lastIndex - firstIndex;
                }
            }

            return findPeaks;
        }

        /// <summary>
        /// Mirror of FindLargestPositivePeak for valleys. The left walk follows strictly falling
        /// values into x and the right walk follows strictly rising values out of it, with the same
        /// widest-span rule and the same all-zero default. For [5, 3, 1, 2, 4] the result is 0, 2,
        /// 4.
        /// </summary>
        public static FindPeaksResult FindLargestNegativePeak(List<float> aNumbers)
        {
            int size = 0;
            int firstIndex = -1;
            int lastIndex = -1;
            FindPeaksResult ret = new FindPeaksResult();

            //Now find the endpoints of that range
            for (int x = 1; x < aNumbers.Count - 1; x++)
            {
                firstIndex = x;
                lastIndex = x;
                for (int z = x; z > 0; z--)
                {
                    if (aNumbers[z - 1] > aNumbers[z])
                    {
                        firstIndex = z - 1;
                    }
                    else
                    {
                        break;
                    }
                }

                for (int z = x; z < aNumbers.Count - 1; z++)
                {
                    if (aNumbers[z + 1] > aNumbers[z])
                    {
                        lastIndex = z + 1;
                    }
                    else
                    {
                        break;
                    }
                }

                if ((lastIndex - firstIndex) > size)
                {
                    ret = new FindPeaksResult();
                    ret.FirstIndex = firstIndex;
                    ret.LastIndex = lastIndex;
                    ret.MiddleIndex = x;
                    size = lastIndex - firstIndex;
                }
            }

            return ret;

        }

        /// <summary>
        /// Returns the smaller of the two scale factors, so the original scaled by it fits inside
        /// the canvas on both axes. Canvas 800 x 600 with original 1600 x 800 gives 0.5 and 0.75,
        /// so 0.5.
        /// </summary>
        public static float GetAspectRatio(float canvasWidth, float canvasHeight, float originalWidth, float originalHeight)
        {
            float widthRatio = canvasWidth / originalWidth;
            float heightRatio = canvasHeight / originalHeight;
            return (widthRatio < heightRatio) ? widthRatio : heightRatio;
        }

        public static double GetAspectRatio(int canvasWidth, int canvasHeight, int originalWidth, int originalHeight)
        {
            // The casts keep integer division from truncating, so 600 / 800 gives 0.75 rather than
            // 0.
            double widthRatio = (double)canvasWidth / (double)originalWidth;
            double heightRatio = (double)canvasHeight / (double)originalHeight;
            return (widthRatio < heightRatio) ? widthRatio : heightRatio;
        }

        public static Size ResizeMaintainAspectRatio(int canvasWidth, int canvasHeight, int originalWidth, int originalHeight)
        {
            double aspectRatio = GetAspectRatio(canvasWidth, canvasHeight, originalWidth, originalHeight);
            // Scales both sides by the one factor and truncates to int, so the example above
            // yields 800 x 400.
            return new Size((int)(originalWidth * aspectRatio), (int)(originalHeight * aspectRatio));
        }

        /// <summary>
        /// Subtracts relativeTo from point to get the offset, then derives its length and its
        /// GetAngle-style bearing from that same offset, so Distance and Angle match Position.
        /// </summary>
        public static RelativePosition GetRelativePosition(System.Drawing.PointF point, System.Drawing.PointF relativeTo)
		{
			RelativePosition ret = new RelativePosition();
			ret.Position = new PointF(point.X - relativeTo.X, point.Y - relativeTo.Y);
			ret.Distance = GetDistance(ret);
			ret.Angle = GetAngle(ret);
			return ret;
		}

	    /// <summary>
	    /// Midpoint of the two points: (0, 0) and (4, 2) give (2, 1).
	    /// </summary>
	    public static PointF GetCenterOfPoints(PointF point1, PointF point2)
	    {
	        float x = (point1.X + point2.X)/2;
	        float y = (point1.Y + point2.Y)/2;

	        return new PointF(x,y);
	    }

		private static double GetDistance(RelativePosition position)
		{
			return Math.Sqrt(position.Position.X * position.Position.X + position.Position.Y * position.Position.Y);
		}

        /// <summary>
        /// Gives GetAngle's result without the 90, 180 or 270 that GetAngle adds per quadrant: (-1,
        /// -1) gives 45 here and 315 from GetAngle. With both coordinates 0 the ratio is 0 / 0, so
        /// the result is NaN.
        /// </summary>
        public static double GetAngle0to90(PointF position)
		{
			double ret;

            if (position.X < 0)
			{
				if (position.Y < 0)
				{
                    ret = Math.Atan(-position.Y / -position.X);
				}
				else
				{
                    ret = Math.Atan(-position.X / position.Y);
				}
			}
			else if (position.Y < 0)
			{
                ret = Math.Atan(position.X / -position.Y);
			}
			else
			{
				ret = Math.Atan(position.Y / position.X);
			}
			return ToDegree(ret);

		}

        /// <summary>
        /// Bearing in degrees from 0 up to 360, with 0 toward negative Y, 90 toward positive X, 180
        /// toward positive Y and 270 toward negative X. Each quadrant takes the arctangent of a
        /// non-negative ratio (0 to 90) and adds that quadrant's base, so (3, -3) gives 45 and (-1,
        /// -1) gives 315. The zero offset gives NaN.
        /// </summary>
        public static double GetAngle(PointF position)
		{
			double ret;

			if(position.X < 0)
			{
				if (position.Y < 0)
				{
					ret = Math.Atan(-position.Y / -position.X);
					ret += ToRadian(270);
				}
				else
				{
					ret = Math.Atan(-position.X / position.Y);
					ret += ToRadian(180);
				}
			}
			else if (position.Y < 0)
			{
				ret = Math.Atan(position.X / -position.Y);
			}
			else
			{
				ret = Math.Atan(position.Y / position.X);
				ret += ToRadian(90);
			}
			return ToDegree(ret);
		}

		/// <summary>
		/// Same quadrant rule as GetAngle(PointF), applied to the stored offset.
		/// </summary>
		private static double GetAngle(RelativePosition position)
		{
			double ret;

			if((position.Position.X < 0))
			{
				if((position.Position.Y < 0))
				{
					ret = Math.Atan((-position.Position.Y / -position.Position.X));
					ret += ToRadian((270));
				}
				else
				{
					ret = Math.Atan((-position.Position.X / position.Position.Y));
					ret += ToRadian((180));
				}
			}
			else if((position.Position.Y < 0))
			{
				ret = Math.Atan((position.Position.X / -position.Position.Y));
			}
			else
			{
				ret = Math.Atan((position.Position.Y / position.Position.X));
				ret += ToRadian((90));
			}
			return ToDegree(ret);

		}

		public static double ToDegree(double radians)
		{
			return radians * (180 / Math.PI);
		}

		/// <summary>
		/// Inverse of ToDegree: 90 gives pi / 2.
		/// </summary>
		public static double ToRadian(double degrees)
		{
			return degrees / 180 * Math.PI;
		}

        /// <summary>
        /// Returns the offset of length aDistance from (0, 0) whose GetAngle bearing is angle.
        /// Subtracting 90 turns that bearing into the positive-X-based angle that
        /// MoveDistanceTowardsAngle expects, so 0 gives (0, -aDistance) and 90 gives (aDistance,
        /// 0).
        /// </summary>
        public static PointF FindTrueCenterFromRootPointAngle(double angle, float aDistance)
		{
            return MoveDistanceTowardsAngle(new PointF(0,0), angle - 90, aDistance);
		}
        /// <summary>
        /// Moves pt by aDistance along an angle in degrees measured from positive X toward positive
        /// Y. Cosine is even, so negating the radians for X does not change it. From (1, 1), angle
        /// 90 and distance 2 give (1, 3).
        /// </summary>
        public static PointF MoveDistanceTowardsAngle(PointF pt, double angle, float aDistance)
        {
            PointF ret = pt;
            ret.X = (float)Math.Cos(-ToRadian(angle)) * aDistance;
            ret.Y = (float)Math.Sin(ToRadian(angle)) * aDistance;
            ret.X = pt.X + ret.X;
            ret.Y = pt.Y + ret.Y;
            return ret;
        }

		public static float XYToDegrees(PointF xy, PointF origin)
		{
			// Truncates both points toward zero to whole pixels before delegating, so (13.9, 7.2)
			// is treated as (13, 7).
			return XYToDegrees(new Point((int)xy.X, (int)xy.Y), new Point((int)origin.X, (int)origin.Y));
		}
		/// <summary>
		/// Result runs from positive X: right 0, down 90, left 180, up 270. xy (13, 7) with origin
		/// (10, 10) gives 315. Points on the origin's row or column give 0, 90, 180 or 270, and
		/// the origin itself gives 270.
		/// </summary>
		public static float XYToDegrees(Point xy, Point origin)
		{
			double degrees = 0.0;

			// Before the final shift, the branches give a bearing from straight up: up 0, right
			// 90, down 180 and left 270. A point directly above the origin, or the origin itself,
			// falls through both inner checks and keeps 0.
			if (xy.Y <= origin.Y)
			{
				if (xy.X > origin.X)
				{
//Upper Right \' Quad
					degrees = (double)(xy.X - origin.X) / (origin.Y - xy.Y);
					// On the origin's row the divisor is 0, so the ratio is positive infinity and
					// Atan gives exactly 90 degrees.
					degrees = Math.Atan(degrees);
					degrees = degrees * 180 / Math.PI;
				}
				else if (xy.X < origin.X)
				{
//Upper Left '/ Quad
					//Upper Left
					degrees = (double)(origin.X - xy.X) / (origin.Y - xy.Y);
					// Negating the ratio makes Atan return -90 to 0, and adding 360 maps that to
					// 270 to 360. On the origin's row this gives exactly 270.
					degrees = Math.Atan(-degrees);
					degrees = 360 + (degrees * 180 / Math.PI);
				}
			}
			else if (xy.Y > origin.Y)
			{
				// Below the origin, Atan of the negated ratio plus 180 gives 90 to 180 on the
				// right, and Atan of the ratio plus 180 gives 180 to 270 on the left. Straight
				// down gives 180.
				if (xy.X >= origin.X)
				{
					degrees = (double)(xy.X - origin.X) / (xy.Y - origin.Y);
					degrees = Math.Atan(-degrees);
					degrees = 180 + (degrees * 180 / Math.PI);
				}
				else if (xy.X < origin.X)
				{
					degrees = (double)(origin.X - xy.X) / (xy.Y - origin.Y);
					degrees = Math.Atan(degrees);
					degrees = 180 + (degrees * 180 / Math.PI);
				}
			}

			// Rotates the up-based bearing a quarter turn so that 0 points to positive X; 45
			// becomes -45 before wrapping.
			degrees -= 90;

			if (degrees < 0)
			{
				// Equivalent to adding 360 to a negative value, so -45 becomes 315, and results
				// stay from 0 up to but not including 360.
				degrees = 360 - Math.Abs(degrees);
			}

			return (float)degrees;
		}

		/// <summary>
		/// Returns the angle, in degrees from 0 to 360, of the direction that leads from the starting point
		/// to the ending point.
		/// </summary>
		/// <param name="startingPoint">Our current coordinates</param>
		/// <param name="endingPoint">Our desired ending point</param>
		/// <returns></returns>
		public static float PointPairToBearingDegrees(PointF startingPoint, PointF endingPoint)
		{
			PointF directionVector = new PointF(endingPoint.X - startingPoint.X, endingPoint.Y - startingPoint.Y);
			float angleRadians = (float)Math.Atan2(directionVector.Y, directionVector.X);

			// Atan2 returns -pi to pi. A positive angle is kept and anything else gets 2 pi added,
			// so the result lies above 0 and up to 360. A target straight along positive X, or
			// equal to the start, gives 360 rather than 0, and (0, 0) to (0, -1) gives 270.
			float angleDegrees = (angleRadians > 0 ? angleRadians : (2 * (float)Math.PI + angleRadians)) * 360 / (2 * (float)Math.PI);

			return angleDegrees;
		}
        /// <summary>
        /// Euclidean distance computed in double from the float coordinates: (0, 0) to (3, 4) gives
        /// 5.
        /// </summary>
        public static double GetDistance(PointF point1, PointF point2)
    {
        double deltaX = point2.X - point1.X;
        double deltaY = point2.Y - point1.Y;
        return Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
    }
        public static PointF GetPointBetween(PointF point1, PointF point2)
    {
        float x = (point1.X + point2.X) / 2;
        float y = (point1.Y + point2.Y) / 2;
        return new PointF(x,y);
    }
		/// <summary>
		/// Lateral surface 2 pi r h only; the two end caps are not included.
		/// </summary>
		public static float CylinderArea(float radius, float height) { return height * (2 * (float)Math.PI * radius); }
		public static double CylinderVolume(double radius, double height) { return (Math.PI * (radius * radius) * height); }
		public static float CylinderVolume(float radius, float height) { return (float)Math.PI * (radius * radius) * height; }
		/// <summary>
		/// Smallest angle between two headings, from 0 to 180, when their raw difference is at most
		/// 360. For 350 and 10 the difference is 340, then 180 - |180 - 340| = 20.
		/// </summary>
		public static float CalculateDifferenceBetweenAngles(float firstAngle, float secondAngle)
		{
			return 180 - Math.Abs((180 - Math.Abs(firstAngle - secondAngle)));
		}

    };
}

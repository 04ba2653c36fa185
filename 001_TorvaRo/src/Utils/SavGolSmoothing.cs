using System;
using System.Linq;

namespace TorvaRo.Utils
{
    public class SavGolSmoothing
    {
        /// <summary>
        /// Every value becomes the overall mean, truncated. An empty array makes Average throw.
        /// </summary>
        public static UInt16[] Avg(UInt16[] noisy)
        {
            double[] dData = new double[noisy.Length];

            //Convert to doubles for smooth computation
            for (int x = 0; x < dData.Length; x++)
            {
                dData[x] = (double)noisy[x];
            }
            double avg = dData.Average();
            UInt16[] ret = new UInt16[noisy.Length];
            for (int x = 0; x < dData.Length; x++)
            {
                ret[x] = (UInt16)avg;
            }

            return ret;

        }

        public static UInt16[] CleanData(UInt16[] noisy, int range, double decay)
        {
            double[] dData = new double[noisy.Length];

            //Convert to doubles for smooth computation
            for (int x = 0; x < dData.Length; x++)
            {
                dData[x] = (double)noisy[x];
            }

            dData = CleanData(dData,range, decay);
            
            UInt16[] ret = new UInt16[noisy.Length];
            
            //Convert back to UInt16
            for (int x = 0; x < dData.Length; x++)
            {
                // The cast truncates fractions, and the extrapolated edges can fall outside the
                // input's range.
                ret[x] = (UInt16)dData[x];
            }

            return ret;
        }
        /// <summary>
        /// Weighted average over 2*range+1 points with weights decay^|j|, divided by their sum.
        /// Range 1 and decay 0.5 weight 0.5, 1, 0.5, so 10, 20, 10 smooths to 15. noisy needs at
        /// least 2*range+1 values.
        /// </summary>
        public static double[] CleanData(double[] noisy, int range, double decay)
        {
            double[] data = new double[noisy.Length];

            double[] coefficients = Coefficients(range, decay);
            double val;
            double normalizing = 0;
            // Calculate the total amount we'll use for normalization:
            for (int i = -range; i <= range; i++)
            {
                normalizing += coefficients[Math.Abs(i)];
            }

            // Smooth out everything away from the borders:
            for (int i = range; i < data.Length - range; i++)
            {
                val = 0;
                for (int j = -range; j <= range; j++)
                {
                    val += noisy[i + j] * coefficients[Math.Abs(j)];
                }
                data[i] = val / normalizing;
            }

            // Add in the borders at the start and finish by just duplicating the rate of change at the edges
            double startSlope = 0;
            double endSlope = 0;

            int trueStart = range;
            int trueEnd = data.Length - range - 1;
            // Each slope averages the per-step change inward from the interior's edge. Interior
            // 10, 12, 14 at range 2 gives startSlope -2, so the border slots become 8 and 6.
            for (int i = 1; i <= range; i++)
            {
                startSlope += (data[trueStart] - data[trueStart + i]) / i;
                endSlope += (data[trueEnd] - data[trueEnd - i]) / i;
            }

            startSlope /= range;
            endSlope /= range;


            // Apply the extended slope:
            for (int i = 1; i <= range; i++)
            {
                data[trueStart - i] = data[trueStart] + startSlope * i;
                data[trueEnd + i] = data[trueEnd] + endSlope * i;
            }
            return data;
        }

        /// <summary>
        /// Returns an array holding the coefficients appropriate for the range and decay provided.
        /// 0 is always the control, and the array is as big as the requested range.
        /// </summary>
        private static double[] Coefficients(int range, double decay)
        {
            // Decay 1 gives a plain mean. Decay 0 keeps only the centre, since Math.Pow(0, 0) is
            // 1, leaving the interior unchanged.
            double[] coefficients = new Double[range + 1];
            for (int i = 0; i <= range; i++)
                coefficients[i] = Math.Pow(decay, i);
            return coefficients;
        }
    }
}

/*
 * Numeric helpers for a trailing moving average over UInt16 samples and a least-squares
 * straight-line fit with R squared. The fit overloads widen or copy their input and all forward to
 * the range version, which does the summing.
 */
using System;

namespace TorvaRo.Utils
{
    class MathUtil
    {
        /// <summary>
        /// Keeps the last period samples, each already divided by period, in a ring buffer and sums
        /// them for every output. Empty slots start at zero, so early outputs ramp up: period 3 on
        /// [30, 30, 30] gives 10, 20, 30.
        /// </summary>
        public static UInt16[] MovingAverage(int period, UInt16[] data)
        {
            float sum;
            float[] avgBuffer = new float[period];
            float[] output = new float[data.Length];
            int index = 0; // Index into averaging buffer

            for (int i = 0; i < data.Length; ++i)
            {
                avgBuffer[index] = (float)data[i] / period;

                sum = 0;
                for (int j = 0; j < period; j++)
                {
                    sum += avgBuffer[j];
                }
                output[i] = sum;

                index = (index + 1) % period;
            }

            UInt16[] ret = new UInt16[data.Length];
            for (int x = 0; x < data.Length; x++)
            {
                // The float sums are truncated toward zero, so 29.99 becomes 29.
                ret[x] = (UInt16)output[x];
            }

            return ret;
        }
        /// <summary>
        /// http://www.codeproject.com/Articles/63170/Least-Squares-Regression-for-Quadratic-Curve-Fittin
        /// </summary>
        public static void LinearRegression(float[] xVals, int[] yVals, out double rsquared, out double yintercept, out double slope)
        {
            // Both copies are sized by yVals, but only the first xVals.Length entries are filled
            // and used.
            double[] yList = new double[yVals.Length];
            double[] xList = new double[yVals.Length];

            // yVals is regressed on xVals. xVals must not be longer than yVals.
            for (int x = 0; x < xVals.Length; x ++ )
            {
                xList[x] = xVals[x];
                yList[x] = yVals[x];
            }

            LinearRegression(xList, yList, 0, xVals.Length, out rsquared, out yintercept, out slope);
        }
        public static void LinearRegression(double[] xVals, double[] yVals, out double rsquared, out double yintercept, out double slope)
        {
            LinearRegression(xVals, yVals, 0, xVals.Length, out rsquared, out yintercept, out slope);
        }
        public static void LinearRegression(double[] xVals, double[] yVals, int inclusiveStart, int exclusiveEnd, out double rsquared, out double yintercept, out double slope)
        {
            double sumOfX = 0;
            double sumOfY = 0;
            double sumOfXSq = 0;
            double sumOfYSq = 0;
            double ssX = 0;
            double sCo = 0;
            double count = exclusiveEnd - inclusiveStart;

            for (int ctr = inclusiveStart; ctr < exclusiveEnd; ctr++)
            {
                double x = xVals[ctr];
                double y = yVals[ctr];
                sCo += x * y;
                sumOfX += x;
                sumOfY += y;
                sumOfXSq += x * x;
                sumOfYSq += y * y;
            }

            // ssX is the sum of squared deviations of x from its mean, and sCoF is the matching
            // sum for the x-y cross products. If every x in the range is equal, ssX is 0 and the
            // slope is not finite.
            ssX = sumOfXSq - ((sumOfX * sumOfX) / count);

            double RNumerator = (count * sCo) - (sumOfX * sumOfY);
            double RDenom = (count * sumOfXSq - (sumOfX * sumOfX)) * (count * sumOfYSq - (sumOfY * sumOfY));
            double sCoF = sCo - ((sumOfX * sumOfY) / count);

            double yMean = sumOfY / count;
            double xMean = sumOfX / count;

            // Pearson correlation r, squared for rsquared. Worked case x [1, 2, 3], y [2, 4, 6]:
            // ssX = 14 - 12 = 2, sCoF = 28 - 24 = 4, slope 2, intercept 4 - 2 * 2 = 0, and r = 12
            // / sqrt(6 * 24) = 1.
            double Rsq = RNumerator / Math.Sqrt(RDenom);

            rsquared = Rsq * Rsq;
            yintercept = yMean - ((sCoF / ssX) * xMean);
            slope = sCoF / ssX;
        }
    }
}

// Stand-in for Agilent.TMFramework.DataAnalysis.Regression: the least-squares polynomial fit that
// 004's DataAnalysis.Regression hands on to.
using System;

namespace Agilent.TMFramework.DataAnalysis
{
    /// <summary>
    /// Least-squares curve fitting.
    /// </summary>
    public static class Regression
    {
        /// <summary>
        /// Fits y = c0 + c1 x + ... + c[order] x^order to the points of xyData, given as pairs
        /// x0, y0, x1, y1, ... . coeff gets c0..c[order], goodness the coefficient of determination
        /// (1 for a perfect fit), xyFitted the pairs x, fitted y in the order given. Throws
        /// ArgumentException for an odd count, an order below 0, fewer than order + 1 points or
        /// points whose x values can't determine the polynomial.
        /// </summary>
        public static void PolynomialRegression(double[] xyData, int order, out double[] coeff, out double goodness, out double[] xyFitted)
        {
            if (xyData == null)
                throw new ArgumentNullException("xyData");
            if (order < 0)
                throw new ArgumentException("The order of the polynomial must not be negative.", "order");
            if (xyData.Length % 2 != 0)
                throw new ArgumentException("The data must be x, y pairs.", "xyData");
            int points = xyData.Length / 2;
            int terms = order + 1;
            if (points < terms)
                throw new ArgumentException(String.Format("A polynomial of order {0} needs at least {1} points; {2} given.", order, terms, points), "xyData");

            // Normal equations A c = b, A[j,k] = sum x^(j+k), b[j] = sum y x^j.
            double[,] a = new double[terms, terms + 1];
            for (int i = 0; i < points; i++)
            {
                double x = xyData[2 * i], y = xyData[2 * i + 1];
                double[] powers = Powers(x, 2 * order);
                for (int j = 0; j < terms; j++)
                {
                    for (int k = 0; k < terms; k++)
                        a[j, k] += powers[j + k];
                    a[j, terms] += y * powers[j];
                }
            }
            coeff = Solve(a, terms);

            double mean = 0;
            for (int i = 0; i < points; i++)
                mean += xyData[2 * i + 1];
            mean /= points;
            double residual = 0, total = 0;
            xyFitted = new double[2 * points];
            for (int i = 0; i < points; i++)
            {
                double x = xyData[2 * i], y = xyData[2 * i + 1];
                double fitted = 0;
                for (int j = order; j >= 0; j--)
                    fitted = fitted * x + coeff[j];
                xyFitted[2 * i] = x;
                xyFitted[2 * i + 1] = fitted;
                residual += (y - fitted) * (y - fitted);
                total += (y - mean) * (y - mean);
            }
            goodness = total == 0 ? (residual == 0 ? 1.0 : 0.0) : 1.0 - residual / total;
        }

        private static double[] Powers(double x, int highest)
        {
            double[] powers = new double[highest + 1];
            powers[0] = 1;
            for (int p = 1; p <= highest; p++)
                powers[p] = powers[p - 1] * x;
            return powers;
        }

        /// <summary>
        /// Gaussian elimination with partial pivoting on the augmented matrix a (n rows, n + 1
        /// columns).
        /// </summary>
        private static double[] Solve(double[,] a, int n)
        {
            for (int col = 0; col < n; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < n; row++)
                    if (Math.Abs(a[row, col]) > Math.Abs(a[pivot, col]))
                        pivot = row;
                if (Math.Abs(a[pivot, col]) <= 1e-12 * Math.Abs(a[0, 0]) || a[pivot, col] == 0)
                    throw new ArgumentException("The x values don't determine a polynomial of this order.", "xyData");
                for (int k = col; k <= n; k++)
                {
                    double swap = a[col, k];
                    a[col, k] = a[pivot, k];
                    a[pivot, k] = swap;
                }
                for (int row = col + 1; row < n; row++)
                {
                    double factor = a[row, col] / a[col, col];
                    for (int k = col; k <= n; k++)
                        a[row, k] -= factor * a[col, k];
                }
            }
            double[] c = new double[n];
            for (int row = n - 1; row >= 0; row--)
            {
                double sum = a[row, n];
                for (int k = row + 1; k < n; k++)
                    sum -= a[row, k] * c[k];
                c[row] = sum / a[row, row];
            }
            return c;
        }
    }
}

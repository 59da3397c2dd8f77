/*
 * Checks that a degree-2 polynomial regression over five exact points of 1 − 2x + 0.5x² gives back
 * the coefficients, a goodness of 1, and the input pairs as the fitted output, all to nine
 * decimals.
 */
using System;
using System.Linq;
using Agilent.Vee.DataAnalysis;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// Polynomial regression.
    /// </summary>
    public class DataAnalysisTests
    {
        [Fact]
        public void AKnownPolynomialsPointsGiveBackItsCoefficients()
        {
            // Points are interleaved x,y for x = −2..2. For example, x = −2 gives y = 1 + 4 + 2 =
            // 7, so the array is −2, 7, −1, 3.5, 0, 1, 1, −0.5, 2, −1.
            double[] xy = Enumerable.Range(-2, 5).SelectMany(x => new double[] { x, 1 - 2 * x + 0.5 * x * x }).ToArray();
            double[] coeff, fitted;
            double goodness;
            Regression.PolynomialRegression(xy, 2, out coeff, out goodness, out fitted);
            // Coefficients come back lowest degree first.
            Assert.Equal(new[] { 1, -2, 0.5 }, coeff.Select(c => Math.Round(c, 9)));
            Assert.Equal(1, goodness, 9);
            Assert.Equal(xy, fitted.Select(v => Math.Round(v, 9)));
        }
    }
}

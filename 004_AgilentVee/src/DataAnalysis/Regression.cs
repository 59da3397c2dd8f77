namespace Agilent.Vee.DataAnalysis
{
	/// <summary>
	/// Methods for regression analysis (least squares curve fitting). 
	/// </summary>
	/// <seealso cref="Agilent.TMFramework.DataAnalysis.Regression"/>
	public sealed class Regression 
	{
		/// <summary>
		/// Passes arguments and results straight through to the framework routine.
		/// </summary>
		public static void PolynomialRegression(double[] xyData, int order, out double[] coeffValue, out double goodness, out double[] xyFittedData)
		{
			Agilent.TMFramework.DataAnalysis.Regression.PolynomialRegression(xyData, order, out coeffValue, out goodness, out xyFittedData);
		}
	}
}

/*
 * Holds a complex value as a magnitude and a phase, both freely settable doubles. As a struct it
 * is copied on assignment, so changing Mag on a copy leaves the original unchanged.
 */
#region Using directives


using Agilent.TMFramework.DataAnalysis;

#endregion
namespace Agilent.Vee.ObjectProperties
{
    public struct VeePComplex
    {
        private double m_magVal;
        private double m_phaseVal;

        public VeePComplex(double mVal, double pVal)
        {
            m_magVal = mVal;
            m_phaseVal = pVal;
        }

        public double Mag
        {
            get { return m_magVal; }
            set { m_magVal = value; }
        }

        public double Phase
        {
            get { return m_phaseVal; }
            set { m_phaseVal = value; }
        }
     }
}

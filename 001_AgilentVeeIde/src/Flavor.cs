namespace Agilent.Vee
{
    /// <summary>
    /// The product flavors the host starts; the numbers are the engine's (veerunApplyFlavor,
    /// appGetVeeFlavor).
    /// </summary>
    public static class Flavor
    {
        /// <summary>The full development environment.</summary>
        public const int VeePro = 0;
        /// <summary>The flavor that registers automation servers.</summary>
        public const int VeeClassic = 1;
        /// <summary>The reduced development environment.</summary>
        public const int VeeExpress = 2;
        /// <summary>The run-only flavor, without the development environment.</summary>
        public const int VeeRunOnly = 3;
        /// <summary>The student edition.</summary>
        public const int VeeStudent = 4;
    }
}

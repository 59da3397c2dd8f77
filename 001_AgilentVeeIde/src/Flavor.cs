namespace Agilent.Vee
{
    /// <summary>
    /// The editions the program starts as; the number goes to the engine (veerunApplyFlavor) and
    /// comes back from appGetVeeFlavor.
    /// </summary>
    public static class Flavor
    {
        /// <summary>The professional edition.</summary>
        public const int VeePro = 0;
        /// <summary>The classic edition.</summary>
        public const int VeeClassic = 1;
        /// <summary>The express edition.</summary>
        public const int VeeExpress = 2;
        /// <summary>The run-only edition, which runs programs without editing them.</summary>
        public const int VeeRunOnly = 3;
    }
}

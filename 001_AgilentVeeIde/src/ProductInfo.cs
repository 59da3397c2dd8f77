namespace Agilent.Vee
{
    /// <summary>
    /// The names and version under which the program shows itself and keeps its user files
    /// (ApplicationData\ShortCompanyName\product name\MajorVersionString).
    /// </summary>
    public static class ProductInfo
    {
        /// <summary>The company's short name, the first folder of the user files.</summary>
        public const string ShortCompanyName = "Agilent";

        /// <summary>The major version, a decimal number such as "8.5".</summary>
        public const string MajorVersionString = "8.5";

        /// <summary>
        /// The product's name for a flavor (Flavor), e.g. "VEE Pro".
        /// </summary>
        public static string GetProductName(int flavor)
        {
            switch (flavor)
            {
                case Flavor.VeeClassic:
                    return "VEE";
                case Flavor.VeeExpress:
                    return "VEE Express";
                case Flavor.VeeRunOnly:
                    return "VEE Runtime";
                default:
                    return "VEE Pro";
            }
        }

        /// <summary>
        /// The name shown in the main window's title, e.g. "Agilent VEE Pro 8.5".
        /// </summary>
        public static string GetFullProductName(int flavor)
        {
            return ShortCompanyName + " " + GetProductName(flavor) + " " + MajorVersionString;
        }
    }
}

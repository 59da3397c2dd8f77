namespace Agilent.Vee
{
    /// <summary>
    /// The product's names and version, as the title bar, the error dialogs and the user
    /// settings folder show them.
    /// </summary>
    public static class ProductInfo
    {
        /// <summary>The company name, the first folder of the user settings path.</summary>
        public const string ShortCompanyName = "Agilent";

        /// <summary>The major version, the last folder of the user settings path.</summary>
        public const string MajorVersionString = "8.5";

        /// <summary>
        /// Gets the product name of a flavor, without company or version; an unknown flavor
        /// gets the name of VeePro.
        /// </summary>
        public static string GetProductName(int flavor)
        {
            switch (flavor)
            {
                case Flavor.VeeClassic:
                    return "VEE Classic";
                case Flavor.VeeExpress:
                    return "VEE Express";
                case Flavor.VeeRunOnly:
                    return "VEE Runtime";
                case Flavor.VeeStudent:
                    return "VEE Student";
                default:
                    return "VEE Pro";
            }
        }

        /// <summary>
        /// Gets the full product name of a flavor: company, product and major version, for
        /// example "Agilent VEE Pro 8.5".
        /// </summary>
        public static string GetFullProductName(int flavor)
        {
            return string.Format("{0} {1} {2}", ShortCompanyName, GetProductName(flavor), MajorVersionString);
        }
    }
}

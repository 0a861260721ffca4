using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools
{
    /// <summary>
    /// Contains information about an installed Seldavex Product.
    /// </summary>
    public interface ISeldavexInstallation
    {
        /// <summary>
        /// The product executable full file path.
        /// </summary>
        string ExePath { get; }

        /// <summary>
        /// The product version.
        /// </summary>
        TableauProductVersion Version { get; }

        /// <summary>
        /// The product.
        /// </summary>
        SeldavexProduct Product { get; }
    }
}

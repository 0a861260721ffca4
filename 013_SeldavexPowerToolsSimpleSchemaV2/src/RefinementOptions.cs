namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Options for merging schemas and applying hints; null means all defaults.
    /// </summary>
    public class RefinementOptions
    {
        /// <summary>
        /// When true, aliases from hints replace aliases already set; otherwise they only fill empty ones.
        /// </summary>
        public bool OverwriteAliases { get; set; }
    }
}

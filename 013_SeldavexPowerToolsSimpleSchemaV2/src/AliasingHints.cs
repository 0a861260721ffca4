namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// How nodes without an alias get one when hints are applied.
    /// </summary>
    public enum AliasingHints
    {
        /// <summary>
        /// Only aliases given by node hints are set.
        /// </summary>
        None,

        /// <summary>
        /// Nodes left without an alias get their local name in Pascal case ("data-source" becomes "DataSource").
        /// </summary>
        PascalCase
    }
}

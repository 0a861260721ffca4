namespace Seldavex.PowerTools.Versioning
{
    /// <summary>
    /// Server releases where a log format changed.
    /// </summary>
    public static class TableauServerVersions
    {
        /// <summary>
        /// From 2020.1 the httpd log lines carry the longer format.
        /// </summary>
        public const TableauProductVersion AzureADSupport = TableauProductVersion.v2020_1;

        /// <summary>
        /// Releases after 2019.4 nest the Hyper query statistics under "execution".
        /// </summary>
        public const TableauProductVersion HyperLogChanged = TableauProductVersion.TwentyTwenty;
    }
}

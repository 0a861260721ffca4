namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no member.
    /// </summary>
    public enum HadoopType : byte
    {
        /// <summary>
        /// HiveServer1 for Hadoop; this option corresponds to HiveServer1, which can be used with recent versions of Hadoop. Check the Tableau Desktop and Server Interoperability Matrix for supported versions.
        /// </summary>
        [SeldavexValue("HiveServer")]
        HiveServer = 1,
        /// <summary>
        /// HiveServer2 for Hadoop; this option corresponds to HiveServer2, which can be used with the later versions of Hadoop listed on our Interoperability Matrix. Check the Tableau Desktop and Server Interoperability Matrix for supported versions.
        /// </summary>
        [SeldavexValue("HiveServer2")]
        HiveServer2 = 2,
        /// <summary>
        /// Impala; this option corresponds to Cloudera Impala versions 1.0.1 to 1.4. Check the Tableau Desktop and Server Interoperability Matrix for supported versions.
        /// </summary>
        [SeldavexValue("Impala")]
        Impala = 3
    }
}

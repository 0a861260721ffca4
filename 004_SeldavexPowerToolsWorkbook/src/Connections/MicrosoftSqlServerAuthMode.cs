namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Default maps to an empty string, meaning no explicit mode is written.
    /// </summary>
    public enum MicrosoftSqlServerAuthMode
    {
        [TableauValue("")]
        Default,
        [TableauValue("sqlserver")]
        SqlServer,
        [TableauValue("sspi")]
        Sspi
    }
}

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Default maps to an empty string, meaning no explicit mode is written.
    /// </summary>
    public enum MicrosoftAnalysisServicesAuthMode
    {
        [SeldavexValue("")]
        Default,
        [SeldavexValue("msolap")]
        MSOlap,
        [SeldavexValue("sspi")]
        Sspi,
        // user name and password; written as no authentication attribute
        UsernamePassword = Default
    }
}

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// The Azure AD token contains spaces, unlike the other tokens.
    /// </summary>
    public enum AzureAuthenticationMode
    {
        [TableauValue("")]
        Default,
        [TableauValue("sqlserver")]
        SqlServer,
        [TableauValue("Azure AD Password")]
        AzureADPassword,
        [TableauValue("oauth")]
        OAuth
    }
}

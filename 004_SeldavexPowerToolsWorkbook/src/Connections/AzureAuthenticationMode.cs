/*
 * Authentication modes for this connection; Default is value zero, so an unset field reads as
 * Default.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum AzureAuthenticationMode
    {
        [SeldavexValue("")]
        Default,
        [SeldavexValue("sqlserver")]
        SqlServer,
        [SeldavexValue("Azure AD Password")]
        AzureADPassword,
        [SeldavexValue("oauth")]
        OAuth
    }
}

/*
 * Authentication modes with their stored strings; UsernamePassword is an alias of Default.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Since UsernamePassword equals Default, both are value zero, so ToString and switch cases
    /// cannot tell them apart.
    /// </summary>
    public enum MicrosoftSqlServerAuthMode
    {
        [SeldavexValue("")]
        Default,
        [SeldavexValue("sqlserver")]
        SqlServer,
        [SeldavexValue("sspi")]
        Sspi,
        [SeldavexValue("kerberos-ccache")]
        KerberosCredentialCache,
        [SeldavexValue("kerberos-ccache-username-password")]
        KerberosCredentialCacheWithUsernamePasswordAuth,
        // user name and password; written as no authentication attribute
        UsernamePassword = Default
    }
}

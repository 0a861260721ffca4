using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Tokens carry an "auth-" prefix; the integrated mode's token is "auth-kerberos".
    /// </summary>
    public enum TeradataAuthMode
    {
        [Display(Name = "Teradata Database"), TableauValue("auth-teradata")]
        TeradataDatabase,
        [Display(Name = "LDAP"), TableauValue("auth-ldap")]
        Ldap,
        [Display(Name = "Integrated Authentication"), TableauValue("auth-kerberos")]
        KerberosIntegratedAuthentication
    }
}

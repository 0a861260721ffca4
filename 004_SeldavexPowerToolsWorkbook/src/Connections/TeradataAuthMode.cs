/*
 * Authentication modes with display names, each stored with an auth- prefix; TeradataDatabase is
 * the zero default.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum TeradataAuthMode
    {
        [Display(Name = "Teradata Database"), SeldavexValue("auth-teradata")]
        TeradataDatabase,
        [Display(Name = "LDAP"), SeldavexValue("auth-ldap")]
        Ldap,
        [Display(Name = "Integrated Authentication"), SeldavexValue("auth-kerberos")]
        KerberosIntegratedAuthentication
    }
}

/*
 * Authentication choices with display names; the stored codes 0 to 4 equal each member's byte
 * value, and Invalid, value 5, carries none.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Byte-backed, so a zeroed or default field reads as None.
    /// </summary>
    public enum HadoopAuthenticationType : byte
    {
        [Display(Name = "No Authentication"), SeldavexValue("0")]
        None,
        [Display(Name = "Kerberos"), SeldavexValue("1")]
        Kerberos,
        [Display(Name = "Username"), SeldavexValue("2")]
        Username,
        [Display(Name = "Username and Password"), SeldavexValue("3")]
        UsernamePassword,
        [Display(Name = "Username and Password (SSL)"), SeldavexValue("4")]
        UsernamePasswordSsl,
        // no stored value: setting it removes the attribute
        [SeldavexValue(null)]
        Invalid
    }
}

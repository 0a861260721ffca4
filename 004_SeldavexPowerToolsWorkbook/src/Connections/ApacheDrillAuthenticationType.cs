/*
 * Authentication choices with display names; the stored codes 0 and 3 differ from the byte values
 * 0 and 1, so a cast does not give the stored code.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum ApacheDrillAuthenticationType : byte
    {
        [Display(Name = "No Authentication"), SeldavexValue("0")]
        None,
        [Display(Name = "Username and Password"), SeldavexValue("3")]
        UsernamePassword,
    }
}

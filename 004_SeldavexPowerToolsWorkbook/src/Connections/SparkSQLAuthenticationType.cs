/*
 * Authentication choices with names shown to users; the stored codes 0 to 4 match each member's
 * byte value, so None is the zero default.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum SparkSQLAuthenticationType : byte
    {
        [Display(Name = "No Authentication"), SeldavexValue("0")]
        None,
        [Display(Name = "Kerberos"), SeldavexValue("1")]
        Kerberos,
        [Display(Name = "Username"), SeldavexValue("2")]
        Username,
        [Display(Name = "Username and Password"), SeldavexValue("3")]
        UsernamePassword,
        [Display(Name = "Microsoft Azure HDInsight Service"), SeldavexValue("4")]
        MicrosoftAzureHDInsightService
    }
}

/*
 * Server kinds with display names and stored codes equal to their values 1 to 3; no member is
 * zero, so default(SparkSQLType) names none of them.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum SparkSQLType : byte
    {
        [Display(Name = "SparkThriftServer (Spark1.1 and later)"), SeldavexValue("1")]
        SharkServer = 1,
        [Display(Name = "SharkServer2 (Shark 0.9.*)"), SeldavexValue("2")]
        SharkServer2 = 2,
        [Display(Name = "SharkServer (Shark 0.8.1 and earlier)"), SeldavexValue("3")]
        SparkThriftServer = 3
    }
}

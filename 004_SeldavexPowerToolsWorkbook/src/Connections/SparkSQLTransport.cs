/*
 * Transport choices with display names; the stored codes 0 to 2 equal the byte values.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum SparkSQLTransport : byte
    {
        [Display(Name = "Binary"), SeldavexValue("0")]
        Binary,
        [Display(Name = "SASL"), SeldavexValue("1")]
        SASL,
        [Display(Name = "HTTP"), SeldavexValue("2")]
        HTTP
    }
}

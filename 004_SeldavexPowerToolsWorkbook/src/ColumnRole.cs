/*
 * Column roles tagged with their stored values; Dimension is the default.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    public enum ColumnRole
    {
        [SeldavexValue("dimension")]
        Dimension,
        [SeldavexValue("measure")]
        Measure
    }
}

/*
 * Field sort direction held in a byte; Ascending is stored as null.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    public enum FieldSortOrder: byte
    {
        [SeldavexValue(null)]
        Ascending = 0,
        [SeldavexValue("descending")]
        Descending
    }
}

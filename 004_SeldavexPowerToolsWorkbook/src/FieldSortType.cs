/*
 * Field sort modes held in a byte. DataSourceOrder is 0 and stored as null, and the others are
 * stored as strings.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    public enum FieldSortType: byte
    {
        [SeldavexValue(null)]
        DataSourceOrder = 0,
        [SeldavexValue("alphabetical-order")]
        Alphabetical,
        [SeldavexValue("alpha-per-table")]
        AlphabeticalPerTable
    }
}

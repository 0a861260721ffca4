using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// DataSourceOrder maps to null and is the default when nothing is written.
    /// </summary>
    public enum FieldSortType: byte
    {
        [TableauValue(null)]
        DataSourceOrder = 0,
        [TableauValue("alphabetical-order")]
        Alphabetical,
        [TableauValue("alpha-per-table")]
        AlphabeticalPerTable
    }
}

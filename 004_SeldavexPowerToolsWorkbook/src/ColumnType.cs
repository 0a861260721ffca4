/*
 * Kinds of column, each with a display name. Column is 0 and the default, and the rest follow in
 * order from CalculatedField at 1 to Set at 5.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    public enum ColumnType: int
    {
        [Display(Name="Column")]
        Column = 0,
        [Display(Name = "Calculated Field")]
        CalculatedField,
        [Display(Name = "Group Field")]
        GroupField,
        [Display(Name = "Number of Records Field")]
        NumberOfRecordsField,
        [Display(Name = "Bin Field")]
        BinField,
        [Display(Name = "Set")]
        Set,
    }
}

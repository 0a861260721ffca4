/*
 * Field sort order and type, with a flag for whether sorting is supported.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook;

public interface IFieldSorting
{
    bool IsSupported { get; }
    FieldSortOrder Order { get; set; }
    FieldSortType Type { get; set; }
}

using System.ComponentModel.DataAnnotations;
using Seldavex.PowerTools.Workbook.Serialization;

namespace Seldavex.PowerTools.Workbook;

/// <summary>
/// Field sorting; check IsSupported before changing it.
/// </summary>
public interface IFieldSorting
{
    bool IsSupported { get; }
    FieldSortOrder Order { get; set; }
    FieldSortType Type { get; set; }
}

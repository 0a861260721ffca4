/*
 * Kinds of worksheet field with display names only; none carries a stored string.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    public enum WorksheetFieldType
    {
        [Display(Name = "Field")]
        Field,
        [Display(Name = "Generated Geocoding Field")]
        GeneratedGeocodingField,
        [Display(Name = "Generated Field")]
        GeneratedField
    }
}

using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Mark and Point map to the same file value "point".
    /// </summary>
    public enum AnnotationType
    {
        [TableauValue("point")]
        Mark,
        [TableauValue("point")]
        Point,
        [TableauValue("area")]
        Area
    }
}

/*
 * Annotation kinds tagged with stored values; Mark and Point share the value "point".
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    public enum AnnotationType
    {
        [SeldavexValue("point")]
        Mark,
        [SeldavexValue("point")]
        Point,
        [SeldavexValue("area")]
        Area
    }
}

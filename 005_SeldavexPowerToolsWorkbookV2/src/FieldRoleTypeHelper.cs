/*
 * Maps a field's data type to a role. Integer and Float become measures, and string, boolean, date
 * and date-time become dimensions. Every other value, including any enum member not listed, gives
 * Unknown.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    internal static class FieldRoleTypeHelper
    {
        public static FieldRoleType FromDataType(FieldDataType dataType)
        {
            switch (dataType)
            {
                case FieldDataType.Integer:
                case FieldDataType.Float:
                    return FieldRoleType.Measure;
                case FieldDataType.String:
                case FieldDataType.Boolean:
                case FieldDataType.Date:
                case FieldDataType.DateTime:
                    return FieldRoleType.Dimension;
                default:
                    return FieldRoleType.Unknown;
            }
        }
    }
}

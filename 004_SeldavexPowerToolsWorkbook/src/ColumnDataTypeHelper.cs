/*
 * Classifies a column's data type, together with its role, as one of the strings "nominal",
 * "ordinal" or "quantitative".
 */
using System;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    internal static class ColumnDataTypeHelper
    {
        /// <summary>
        /// Doesn't do any work itself, but useful for referencing seldavex constants in "column" instance nodes datatype and type transforms. 
        /// </summary>
        public static string GetNominalQuantitativeOrOrdinal(this ColumnDataType t, ColumnRole role)
        {
            switch (t)
            {
                // Unknown and non-numeric types are nominal whatever the role, so the role is not
                // checked on this path.
                case ColumnDataType.Unknown:
                case ColumnDataType.Boolean:
                case ColumnDataType.String:
                case ColumnDataType.Spatial:
                case ColumnDataType.Tuple:
                    return "nominal";

                case ColumnDataType.Float:
                case ColumnDataType.Integer:
                case ColumnDataType.Date:
                case ColumnDataType.DateTime:

                    // Numeric and date types depend on role: a Float dimension gives "ordinal", a
                    // Float measure "quantitative"; any other role throws.
                    switch (role)
                    {
                        case ColumnRole.Dimension:
                            return "ordinal";

                        case ColumnRole.Measure:
                            return "quantitative";

                        default:
                            throw new ArgumentOutOfRangeException(nameof(role), role, "Unrecognized column role.");
                    }

                // A value outside the listed members, such as an integer cast to the enum, throws
                // rather than falling back to a default.
                default:
                    throw new ArgumentOutOfRangeException(nameof(t), t, "Unrecognized column data type.");
            }
        }
    }
}

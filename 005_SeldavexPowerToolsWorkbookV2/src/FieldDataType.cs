using System;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Defines the intrinsic data types supported in metadata.
    /// </summary>
    public enum FieldDataType
    {
        /// <summary>
        /// The field's data type is not known.
        /// This value might be inferred by a workbook file generator.
        /// </summary>
        [SeldavexValue("unknown")]
        Unknown,

        /// <summary>
        /// The file calls this type "real"; the member name does not match the stored string.
        /// </summary>
        [SeldavexValue("real")]
        Float,

        [SeldavexValue("integer")]
        Integer,

        [SeldavexValue("boolean")]
        Boolean,

        [SeldavexValue("string")]
        String,

        [SeldavexValue("date")]
        Date,

        [SeldavexValue("datetime")]
        DateTime,

        [SeldavexValue("spatial")]
        Spatial,

        /// <summary>
        /// Indicates that the column contains a table calculation of the TUPLE type. Used only for Set calculated fields.
        /// </summary>
        [SeldavexValue("tuple")]
        Tuple
    }
}

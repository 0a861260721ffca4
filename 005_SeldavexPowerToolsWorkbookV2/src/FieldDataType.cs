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
        [TableauValue("unknown")]
        Unknown,

        /// <summary>
        /// The file calls this type "real"; the member name does not match the stored string.
        /// </summary>
        [TableauValue("real")]
        Float,

        [TableauValue("integer")]
        Integer,

        [TableauValue("boolean")]
        Boolean,

        [TableauValue("string")]
        String,

        [TableauValue("date")]
        Date,

        [TableauValue("datetime")]
        DateTime,

        [TableauValue("spatial")]
        Spatial,

        /// <summary>
        /// Indicates that the column contains a table calculation of the TUPLE type. Used only for Set calculated fields.
        /// </summary>
        [TableauValue("tuple")]
        Tuple
    }
}

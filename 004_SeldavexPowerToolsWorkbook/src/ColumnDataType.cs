using System;
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Maps to the file's datatype strings; Float is written as "real", and Unknown is zero, so it
    /// is the default.
    /// </summary>
    public enum ColumnDataType : int
    {
        [TableauValue("unknown")]
        Unknown = 0,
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
        [TableauValue("tuple")]
        Tuple
    }
}

/*
 * Column data types, each tagged with the string it is stored as, for example Float as "real".
 * Unknown is 0 and the default, and the rest count up in order, so Float is 1 and Tuple is 8.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    public enum ColumnDataType : int
    {
        [SeldavexValue("unknown")]
        Unknown = 0,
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
        [SeldavexValue("tuple")]
        Tuple
    }
}

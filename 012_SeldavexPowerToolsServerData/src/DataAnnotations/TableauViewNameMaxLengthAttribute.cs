/*
 * Validation attribute limiting a Tableau view name to 256, with the limit exposed as a constant.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.DataAnnotations
{
    public class TableauViewNameMaxLengthAttribute : MaxLengthAttribute
    {
        public const int MaxLength = 256;

        public TableauViewNameMaxLengthAttribute()
            : base(MaxLength)
        {
        }
    }
}

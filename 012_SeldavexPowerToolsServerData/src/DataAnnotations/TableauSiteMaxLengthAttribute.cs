/*
 * Validation attribute limiting a Tableau site value to 256, with the limit exposed as a constant.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.DataAnnotations
{
    public class TableauSiteMaxLengthAttribute : MaxLengthAttribute
    {
        public const int MaxLength = 256;

        public TableauSiteMaxLengthAttribute()
            : base(MaxLength)
        {
        }
    }
}

/*
 * Validation attribute limiting a Tableau container name to 256, with the limit exposed as a
 * reusable constant.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.DataAnnotations
{
    public class TableauContainerNameMaxLengthAttribute : MaxLengthAttribute
    {
        public const int MaxLength = 256;

        public TableauContainerNameMaxLengthAttribute()
            : base(MaxLength)
        {
        }
    }
}

/*
 * Validation attribute limiting a Tableau username to 256, with the limit exposed as a constant.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.DataAnnotations
{
    public class TableauUsernameMaxLengthAttribute : MaxLengthAttribute
    {
        public const int MaxLength = 256;

        public TableauUsernameMaxLengthAttribute()
            : base(MaxLength)
        {
        }
    }
}

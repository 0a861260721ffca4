/*
 * Validation attribute limiting a Tableau data source name to 256, with the limit exposed as a
 * reusable constant.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.DataAnnotations
{
    public class TableauDataSourceNameMaxLengthAttribute : MaxLengthAttribute
    {
        public const int MaxLength = 256;

        public TableauDataSourceNameMaxLengthAttribute()
            : base(MaxLength)
        {
        }
    }
}

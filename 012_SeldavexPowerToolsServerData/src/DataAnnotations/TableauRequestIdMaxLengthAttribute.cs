/*
 * Validation attribute limiting a Tableau request id to 100, passed as a literal without a
 * constant.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.DataAnnotations
{
    public class TableauRequestIdMaxLengthAttribute : MaxLengthAttribute
    {
        public TableauRequestIdMaxLengthAttribute()
            : base(100)
        {
        }
    }
}

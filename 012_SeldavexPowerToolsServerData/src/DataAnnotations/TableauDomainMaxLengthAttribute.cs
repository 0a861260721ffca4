/*
 * Validation attribute limiting a Tableau domain to 256, passed as a literal without a constant.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.DataAnnotations
{
    public class TableauDomainMaxLengthAttribute : MaxLengthAttribute
    {
        public TableauDomainMaxLengthAttribute()
            : base(256)
        {
        }
    }
}

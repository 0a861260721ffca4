/*
 * Validation attribute limiting a URL to 4000 characters, passed as a literal without a constant.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.DataAnnotations
{
    public class UrlMaxLengthAttribute : MaxLengthAttribute
    {
        public UrlMaxLengthAttribute()
            : base(4000)
        {
        }
    }
}

using System;
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Common.DataAnnotations
{
    /// <summary>
    /// A range check whose message names both bounds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class PTRangeAttribute : RangeAttribute
    {
        public PTRangeAttribute(int minimum, int maximum)
            : base(minimum, maximum)
        {
            ErrorMessage = "The {0} field must be a number from {1} to {2}.";
        }
    }
}

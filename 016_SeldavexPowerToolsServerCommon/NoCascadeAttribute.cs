using System;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// Marks a foreign key whose deletion must not cascade to the row holding it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NoCascadeAttribute : Attribute
    {
    }
}

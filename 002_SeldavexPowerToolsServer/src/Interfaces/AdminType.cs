using System;

namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// The value that determines the admin privileges that this Site Admin has.
    /// On Server, non-specified and empty are treated same as "None"
    /// </summary>
    [Flags]
    public enum AdminType
    {
        None = 0,
        Content = 1,
        /// <summary>
        /// Each level includes the bits below it. Site is 3 and System is 7, so HasFlag(Content) is
        /// true for all three.
        /// </summary>
        Site = 2 | Content,
        System = 4 | Site
    }
}

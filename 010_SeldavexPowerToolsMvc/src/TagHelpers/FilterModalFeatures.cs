using System;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    /// <summary>
    /// The footer buttons of a filter modal.
    /// </summary>
    [Flags]
    public enum FilterModalFeatures
    {
        Clear = 1,
        Edit = 2,
        All = Clear | Edit,
    }
}

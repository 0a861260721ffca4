using Microsoft.AspNetCore.Html;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
    /// <summary>
    /// A formatter of analysis items, used by <see cref="AnalysisItem.ToHtml"/> or
    /// <see cref="AnalysisItem.ToJson"/> to render human-readable content.
    /// </summary>
    public abstract class AnalysisItemFormatter
    {
        /// <summary>
        /// Formats an analysis item and returns the value as a formatted string.
        /// </summary>
        /// <typeparam name="T">The type of analysis item to be formatted.</typeparam>
        /// <param name="item">The item to format.</param>
        /// <returns>The formatted value. May be <c>null</c>.</returns>
        public abstract string FormatText<T>(T item) where T : AnalysisItem;
    }
}

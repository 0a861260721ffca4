using Microsoft.AspNetCore.Html;

using Newtonsoft.Json.Linq;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
    /// <summary>
    /// An item of an analysis consisting of a series of individual items, including but not limited
    /// to HTML content objects, JSON payload objects, and/or other content.
    /// </summary>
    public abstract class AnalysisItem
    {
        /// <summary>
        /// Gets or sets the header text.
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Gets the formatter used for this item. May be <c>null</c>.
        /// </summary>
        protected AnalysisItemFormatter Formatter { get; }

        /// <summary>
        /// Initialize an instance of the <see cref="AnalysisItem"/> class.
        /// </summary>
        /// <param name="formatter">The item formatter to use. May be <c>null</c>.</param>
        public AnalysisItem(AnalysisItemFormatter formatter = null)
        {
            // Set once here; a null formatter means GetFormattedText always returns its default
            // text.
            Formatter = formatter;
        }

        /// <summary>
        /// Gets the item as an HTML content object.
        /// </summary>
        /// <returns>The HTML content of the analysis item.</returns>
        public abstract IHtmlContent ToHtml();

        /// <summary>
        /// Gets the item as a JSON object (<see cref="JObject"/>).
        /// </summary>
        /// <returns>The JSON content of the analysis item.</returns>
        public abstract JObject ToJson();

        /// <summary>
        /// Gets the item as formatted text.
        /// </summary>
        /// <param name="defaultText">The text to use when not having a formatter.</param>
        /// <returns>The formatted text, or default.</returns>
        protected string GetFormattedText(string defaultText)
        {
            string result = null;
            if (Formatter != null)
            {
                result = Formatter.FormatText(this);
            }

            // A formatter that returns null for this item is treated like having no formatter, so
            // the default text is used.
            return result ?? defaultText;
        }
    }
}

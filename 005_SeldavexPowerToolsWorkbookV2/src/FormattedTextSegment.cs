/*
 * Wraps one run of formatted text along with the text that owns it, around either an existing run
 * or a new run built from a string.
 */
using Seldavex.PowerTools.Workbook.Physical;


namespace Seldavex.PowerTools.Workbook.V2
{
    internal class FormattedTextSegment : IFormattedTextSegment
    {
        public FormattedTextSegment(Physical.FormattedText.RunLocalType raw, IFormattedText parent)
        {
            Raw = raw;
            Parent = parent;
        }

        public FormattedTextSegment(string content, IFormattedText parent)
        {
            // The run built here is not added to Parent's runs, so edits to it do not appear in
            // Parent's Content.
            Raw = new Physical.FormattedText.RunLocalType { TypedValue = content };
            Parent = parent;
        }
        public Physical.FormattedText.RunLocalType Raw { get; }

        public IFormattedText Parent { get; }

        public string Content
        {
            get { return Raw.TypedValue; }
            set { Raw.TypedValue = value; }
        }
    }
}

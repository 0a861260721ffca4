/*
 * Current-page card with a styled title. The title is a StyleFormattedTextOption for the page-card
 * title element, backed by a worksheet resolver. GetStyleFormatProviders returns it so the
 * worksheet's formatting can load and save it. ShowTitle stores "hidden" as a title that has an
 * explicit value which is empty.
 */
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class CurrentPageCard : Card
    {
        private readonly StyleFormattedTextOption _title;

        internal override CardType CardType { get; } = CardType.CurrentPage;

        internal CurrentPageCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
            : base(worksheet, ffsXmlGroup)
        {
            _title = new StyleFormattedTextOption(StyleRuleElement.PageCardTitle, StyleRuleFormatAttr.Title, new WorksheetCurrentPageTitleStyleResolver(worksheet), worksheet);
        }

        // The title is a style option that the worksheet's formatting loads (and saves), so reading
        // it makes sure that formatting has been read.
        public FormattedTextBlock Title { get { _ = Worksheet.Formatting; return _title.Value!; } }

        public bool ShowTitle
        {
            get
            {
                // A title with no value counts as shown, and so does any non-empty title. Only an
                // explicit empty title means hidden.
                return !(Title.HasValue && Title.IsEmpty);
            }

            set
            {
                if (!value)
                {
                    // HasValue is set before Clear so that the empty title is kept as an explicit
                    // value rather than read as unset.
                    Title.HasValue = true;
                    Title.Clear();
                }
                else
                {
                    // Showing resets only an explicitly empty title, so a custom non-empty title
                    // survives when ShowTitle is set to true.
                    if (Title.HasValue && Title.IsEmpty)
                    {
                        Title.HasValue = false;
                    }
                }
            }
        }

        public override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            yield return _title;
        }
    }
}

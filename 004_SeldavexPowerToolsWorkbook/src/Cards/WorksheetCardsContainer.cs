/*
 * Builds the four edge strip collections of a worksheet once, at construction. It flattens their
 * cards into one sequence, which also serves as the style-provider group for the style options of
 * every card.
 */
using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class WorksheetCardsContainer : IStyleFormatProviderGroup
    {
        internal WorksheetCardsContainer(Worksheet worksheet)
        {
            // A null worksheet throws before any of the four collections is built.
            if (worksheet is null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            this.Top = new CardStripCollection(worksheet, CardEdge.Top);
            this.Bottom = new CardStripCollection(worksheet, CardEdge.Bottom);
            this.Left = new CardStripCollection(worksheet, CardEdge.Left);
            this.Right = new CardStripCollection(worksheet, CardEdge.Right);
        }

        public CardStripCollection Top { get; }

        public CardStripCollection Bottom { get; }

        public CardStripCollection Left { get; }

        public CardStripCollection Right { get; }

        public IEnumerable<Card> EnumerateAll()
        {
            // Strips are visited top, bottom, left, then right. Union drops strips that are equal
            // by default equality before their Items are flattened.
            return this.Top.Union(this.Bottom).Union(this.Left).Union(this.Right).SelectMany(strip => strip.Items);
        }

        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            // Each card adds its own providers; for example, cards that return only their title
            // option contribute just that.
            return this.EnumerateAll().SelectMany(card => card.GetStyleFormatProviders());
        }
    }
}

/*
 * Maps a group of physical card elements to the matching Card subclass. The card type is read from
 * the first element whose Type parses as a CardType. ItemSupported lets callers test a group
 * before calling Create, and CardStrip uses it to skip groups without a type. Create checks its
 * arguments, parses the type again and builds the subclass for it. Create throws when no type
 * parses or when the parsed type has no case in its switch.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

#nullable enable

namespace Seldavex.PowerTools.Workbook.Cards
{
    internal static class CardFactory
    {
        /// <summary>
        /// Returns the first element's type that parses to a CardType, in the group's order. If
        /// every element fails to parse, the result is null. For example, with an unparsable first
        /// element and a Marks second element, the result is Marks.
        /// </summary>
        private static CardType? ParseCardType(IEnumerable<Physical.Card> ffsXmlGroup)
        {
            foreach (var ffsXml in ffsXmlGroup)
            {
                var parsedType = ffsXml.Type.DefaultParsableValue<CardType>();
                if (parsedType.HasValue)
                {
                    return parsedType;
                }
            }
            return null;
        }

        /// <summary>
        /// Throws on a null or empty group before parsing. True here only means some type parsed,
        /// not that Create has a case for it.
        /// </summary>
        internal static bool ItemSupported(IEnumerable<Physical.Card> ffsXmlGroup)
        {
            Guard.AgainstNullOrEmpty(ffsXmlGroup, nameof(ffsXmlGroup));
            return ParseCardType(ffsXmlGroup) != null;
        }

        internal static Card Create(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
        {
            Guard.AgainstNull(worksheet, nameof(worksheet));
            Guard.AgainstNullOrEmpty(ffsXmlGroup, nameof(ffsXmlGroup));

            // The type is parsed again here rather than passed in, so Create works the same
            // whether or not ItemSupported was called first.
            var parsedType = ParseCardType(ffsXmlGroup);
            if (parsedType is not null)
            {
                switch (parsedType)
                {
                    case CardType.Caption:
                        return new CaptionCard(worksheet, ffsXmlGroup);
                    case CardType.ColorLegend:
                        return new ColorLegendCard(worksheet, ffsXmlGroup);
                    case CardType.ColumnsShelf:
                        return new ColumnsShelfCard(worksheet, ffsXmlGroup);
                    case CardType.CurrentPage:
                        return new CurrentPageCard(worksheet, ffsXmlGroup);
                    case CardType.Filter:
                        return new FilterCard(worksheet, ffsXmlGroup);
                    case CardType.FiltersShelf:
                        return new FiltersShelfCard(worksheet, ffsXmlGroup);
                    case CardType.Highlighter:
                        return new HighlighterCard(worksheet, ffsXmlGroup);
                    case CardType.MapLegend:
                        return new MapLegendCard(worksheet, ffsXmlGroup);
                    case CardType.Mapset:
                        return new MapsetCard(worksheet, ffsXmlGroup);
                    case CardType.MeasureValuesShelf:
                        return new MeasureValuesShelfCard(worksheet, ffsXmlGroup);
                    case CardType.Marks:
                        return new MarksCard(worksheet, ffsXmlGroup);
                    case CardType.PagesShelf:
                        return new PagesShelfCard(worksheet, ffsXmlGroup);
                    case CardType.Parameter:
                        return new ParameterCard(worksheet, ffsXmlGroup);
                    case CardType.RowsShelf:
                        return new RowsShelfCard(worksheet, ffsXmlGroup);
                    case CardType.ShapeLegend:
                        return new ShapeLegendCard(worksheet, ffsXmlGroup);
                    case CardType.SizeLegend:
                        return new SizeLegendCard(worksheet, ffsXmlGroup);
                    case CardType.Summary:
                        return new SummaryCard(worksheet, ffsXmlGroup);
                    case CardType.Title:
                        return new TitleCard(worksheet, ffsXmlGroup);
                }
            }
            // This is reached both when no element's type parses and when the parsed type matches
            // none of the cases above.
            throw new InvalidOperationException("Card type not supported.");
        }
    }
}

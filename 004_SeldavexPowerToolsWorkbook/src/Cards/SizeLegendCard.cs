/*
 * Size legend card. It only reports its CardType and hands the worksheet and XML group to the base
 * Card.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class SizeLegendCard : Card
    {
        internal override CardType CardType { get; } = CardType.SizeLegend;

        internal SizeLegendCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
            : base(worksheet, ffsXmlGroup)
        {
        }
    }
}

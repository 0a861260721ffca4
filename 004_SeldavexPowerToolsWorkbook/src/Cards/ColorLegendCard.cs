/*
 * Card for the color legend. It only reports its CardType and passes the worksheet and XML group
 * straight to the base Card.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class ColorLegendCard : Card
    {
        internal override CardType CardType { get; } = CardType.ColorLegend;

        internal ColorLegendCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
            : base(worksheet, ffsXmlGroup)
        {
        }
    }
}

/*
 * Card for the shape legend. It only reports its CardType and passes the worksheet and XML group
 * unchanged to the base Card.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class ShapeLegendCard : Card
    {
        internal override CardType CardType { get; } = CardType.ShapeLegend;

        internal ShapeLegendCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup) 
            : base(worksheet, ffsXmlGroup)
        {
        }
    }
}

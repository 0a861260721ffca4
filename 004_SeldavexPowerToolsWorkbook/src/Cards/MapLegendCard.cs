/*
 * Map legend card. It only reports its CardType and passes the worksheet and XML group to the base
 * Card.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class MapLegendCard : Card
    {
        internal override CardType CardType { get; } = CardType.MapLegend;

        internal MapLegendCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
            : base(worksheet, ffsXmlGroup)
        {
        }
    }
}

/*
 * Mapset card. It only reports its CardType and hands the worksheet and XML group unchanged to the
 * base Card.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class MapsetCard : Card
    {
        internal override CardType CardType { get; } = CardType.Mapset;

        internal MapsetCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
            : base(worksheet, ffsXmlGroup)
        {
        }
    }
}

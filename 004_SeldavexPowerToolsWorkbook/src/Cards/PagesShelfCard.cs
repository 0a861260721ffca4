/*
 * Pages shelf card. It only reports its CardType and passes the worksheet and XML group unchanged
 * to the base Card.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class PagesShelfCard : Card
    {
        internal override CardType CardType { get; } = CardType.PagesShelf;
        internal PagesShelfCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
            : base(worksheet, ffsXmlGroup)
        {
        }
    }
}

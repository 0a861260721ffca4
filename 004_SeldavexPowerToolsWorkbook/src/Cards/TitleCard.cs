/*
 * Title card. It only reports its CardType and passes the worksheet and XML group unchanged to the
 * base Card.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class TitleCard : Card
    {
        internal override CardType CardType { get; } = CardType.Title;

        internal TitleCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
            : base(worksheet, ffsXmlGroup)
        {
        }
    }
}

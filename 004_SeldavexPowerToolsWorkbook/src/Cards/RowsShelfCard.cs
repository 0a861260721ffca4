/*
 * Card for the rows shelf. It only reports its CardType and passes the worksheet and XML group to
 * the base Card.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class RowsShelfCard : Card
    {
        internal override CardType CardType { get; } = CardType.RowsShelf;

        internal RowsShelfCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
            : base(worksheet, ffsXmlGroup)
        {
        }
    }
}

/*
 * Filter card. It only reports its CardType and hands the worksheet and XML group to the base Card
 * unchanged.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class FilterCard : Card
    {
        internal override CardType CardType { get; } = CardType.Filter;

        internal FilterCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
            : base(worksheet, ffsXmlGroup)
        {
        }
    }
}

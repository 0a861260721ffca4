/*
 * Lists the four card sides, each paired with its stored lowercase word.
 */
namespace Seldavex.PowerTools.Workbook.Cards;

internal enum CardEdge
{
    [SeldavexValue("top")]
    Top,
    [SeldavexValue("bottom")]
    Bottom,
    [SeldavexValue("left")]
    Left,
    [SeldavexValue("right")]
    Right
}

namespace Seldavex.PowerTools.Workbook.Cards;

/// <summary>
/// Card side tokens.
/// </summary>
internal enum CardEdge
{
    [TableauValue("top")]
    Top,
    [TableauValue("bottom")]
    Bottom,
    [TableauValue("left")]
    Left,
    [TableauValue("right")]
    Right
}

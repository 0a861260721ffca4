/*
 * Enumerates the kinds of card, such as shelves, legends, filters, title and caption, each paired
 * with the lowercase string it is stored as.
 */
namespace Seldavex.PowerTools.Workbook.Cards;

internal enum CardType
{
    [SeldavexValue("caption")]
    Caption,
    /// <summary>
    /// The stored word here is color while the member is ColorLegend, so matching has to go through
    /// the attribute string rather than the member name.
    /// </summary>
    [SeldavexValue("color")]
    ColorLegend,
    [SeldavexValue("columns")]
    ColumnsShelf,
    [SeldavexValue("currpage")]
    CurrentPage,
    [SeldavexValue("filter")]
    Filter,
    [SeldavexValue("filters")]
    FiltersShelf,
    [SeldavexValue("highlighter")]
    Highlighter,
    [SeldavexValue("map")]
    MapLegend,
    [SeldavexValue("mapset")]
    Mapset,
    [SeldavexValue("marks")]
    Marks,
    [SeldavexValue("measures")]
    MeasureValuesShelf,
    [SeldavexValue("pages")]
    PagesShelf,
    [SeldavexValue("parameter")]
    Parameter,
    [SeldavexValue("rows")]
    RowsShelf,
    [SeldavexValue("shape")]
    ShapeLegend,
    [SeldavexValue("size")]
    SizeLegend,
    [SeldavexValue("summary")]
    Summary,
    [SeldavexValue("title")]
    Title
}

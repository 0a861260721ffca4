namespace Seldavex.PowerTools.Workbook.Cards;

/// <summary>
/// Tokens for sidebar cards; several share tokens with zone types, such as "color" and "filter".
/// </summary>
internal enum CardType
{
    [TableauValue("caption")]
    Caption,
    [TableauValue("color")]
    ColorLegend,
    [TableauValue("columns")]
    ColumnsShelf,
    [TableauValue("currpage")]
    CurrentPage,
    [TableauValue("filter")]
    Filter,
    [TableauValue("filters")]
    FiltersShelf,
    [TableauValue("highlighter")]
    Highlighter,
    [TableauValue("map")]
    MapLegend,
    [TableauValue("mapset")]
    Mapset,
    [TableauValue("marks")]
    Marks,
    [TableauValue("measures")]
    MeasureValuesShelf,
    [TableauValue("pages")]
    PagesShelf,
    [TableauValue("parameter")]
    Parameter,
    [TableauValue("rows")]
    RowsShelf,
    [TableauValue("shape")]
    ShapeLegend,
    [TableauValue("size")]
    SizeLegend,
    [TableauValue("summary")]
    Summary,
    [TableauValue("title")]
    Title
}

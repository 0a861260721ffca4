using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook;

/// <summary>
/// Tokens are capitalized; Display names differ for filled maps, Gantt bars and density.
/// </summary>
public enum MarkType
{
    [TableauValue("Automatic")]
    Automatic,
    [TableauValue("Bar")]
    Bar,
    [TableauValue("Line")]
    Line,
    [TableauValue("Area")]
    Area,
    [TableauValue("Square")]
    Square,
    [TableauValue("Circle")]
    Circle,
    [TableauValue("Shape")]
    Shape,
    [TableauValue("Text")]
    Text,
    [TableauValue("Multipolygon"), Display(Name = "Filled Map")]
    FilledMap,
    [TableauValue("Pie")]
    Pie,
    [TableauValue("GanttBar"), Display(Name = "Gantt Bar")]
    GanttBar,
    [TableauValue("Polygon")]
    Polygon,
    /// <summary>
    /// Density marks are stored as "Heatmap".
    /// </summary>
    [TableauValue("Heatmap"), Display(Name = "Density")]
    Heatmap
}

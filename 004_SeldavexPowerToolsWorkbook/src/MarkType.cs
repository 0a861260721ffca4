/*
 * Mark types whose stored strings equal their member names except FilledMap, which is stored as
 * Multipolygon; three members also carry display names.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook;

public enum MarkType
{
    [SeldavexValue("Automatic")]
    Automatic,
    [SeldavexValue("Bar")]
    Bar,
    [SeldavexValue("Line")]
    Line,
    [SeldavexValue("Area")]
    Area,
    [SeldavexValue("Square")]
    Square,
    [SeldavexValue("Circle")]
    Circle,
    [SeldavexValue("Shape")]
    Shape,
    [SeldavexValue("Text")]
    Text,
    [SeldavexValue("Multipolygon"), Display(Name = "Filled Map")]
    FilledMap,
    [SeldavexValue("Pie")]
    Pie,
    [SeldavexValue("GanttBar"), Display(Name = "Gantt Bar")]
    GanttBar,
    [SeldavexValue("Polygon")]
    Polygon,
    /// <summary>
    /// The display name Density differs from both the member and stored name Heatmap.
    /// </summary>
    [SeldavexValue("Heatmap"), Display(Name = "Density")]
    Heatmap
}

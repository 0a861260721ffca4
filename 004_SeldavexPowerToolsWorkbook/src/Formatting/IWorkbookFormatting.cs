/*
 * Read-only view of workbook-wide formatting: the default font, font styles for worksheets,
 * tooltips and the three kinds of title, plus grid, zero, reference, drop and axis lines and an
 * optional tick color.
 */
using System.Drawing;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    public interface IWorkbookFormatting
    {
        FontFamilyAndColorStyle DefaultFont { get; }
        FontStyle WorksheetFont { get; }
        FontStyle TooltipFont { get; }
        FontStyle WorksheetTitleFont { get; }
        FontStyle DashboardTitleFont { get; }
        FontStyle StoryboardTitleFont { get; }
        Line GridLines { get; }
        ReferenceLineFormatting ReferenceLines { get; }
        DropLineFormatting DropLines { get; }
        Line ZeroLines { get; }
        Line AxisRulers { get; }
        Color? AxisTickColor { get; }
    }
}

/*
 * A dashboard text zone exposing its formatted text and style-rule format Id.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardText : IDashboardZone
    {
        IFormattedText Text { get; }

        string StyleRuleFormatId { get; }
    }
}

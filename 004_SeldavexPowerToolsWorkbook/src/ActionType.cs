/*
 * Names the kinds of action that each action class reports through ActionType.
 */
namespace Seldavex.PowerTools.Workbook
{
    public enum ActionType
    {
        Filter,
        Highlight,
        Url,
        GoToSheet,
        ChangeSetValues
    }
}

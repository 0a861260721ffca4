namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Features the workbook's file version supports.
    /// </summary>
    public interface IWorkbookCapabilities
    {
        bool SheetTabColors { get; }

        bool Storyboards { get; }
    }
}

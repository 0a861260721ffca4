namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Window class tokens; dashboards and storyboards reuse other classes.
    /// </summary>
    public enum WindowClass
    {
        /// <summary>
        /// Used for all dashboards, including dashboards hosted as sheets on a storyboard.
        /// </summary> 
        [SeldavexValue("dashboard")]
        Dashboard,
        /// <summary>
        /// Used for dashboards on a story.
        /// </summary> 
        [SeldavexValue("dashboard-pane")]
        DashboardPane,
        /// <summary>
        /// Used for worksheets not shown as sheet tabs.
        /// </summary>
        [SeldavexValue("hidden-worksheet")]
        HiddenWorksheet,
        /// <summary>
        /// Legacy window class for data source pane.
        /// </summary>
        [SeldavexValue("schema")]
        Schema,
        /// <summary>
        /// Used for worksheets and also for storyboards.
        /// </summary> 
        [SeldavexValue("worksheet")]
        Worksheet,
        /// <summary>
        /// Used for story windows.
        /// </summary>
        [SeldavexValue("story")]
        Story
    }
}

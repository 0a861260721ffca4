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
        [TableauValue("dashboard")]
        Dashboard,
        /// <summary>
        /// Used for dashboards on a story.
        /// </summary> 
        [TableauValue("dashboard-pane")]
        DashboardPane,
        /// <summary>
        /// Used for worksheets not shown as sheet tabs.
        /// </summary>
        [TableauValue("hidden-worksheet")]
        HiddenWorksheet,
        /// <summary>
        /// Legacy window class for data source pane.
        /// </summary>
        [TableauValue("schema")]
        Schema,
        /// <summary>
        /// Used for worksheets and also for storyboards.
        /// </summary> 
        [TableauValue("worksheet")]
        Worksheet
    }
}

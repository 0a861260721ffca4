namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardHighlighter : IWorksheetReferenceDashboardZone, IDashboardZone
    {
        /// <summary>
        /// Gets the name of the datasource this highlighter applies to.
        /// </summary>
        string DataSourceName { get; }

        /// <summary>
        /// Gets the name (as defined in the datasource) of the field this highlighter applies to.
        /// </summary>
        string FieldName { get; }

        /// <summary>
        /// Gets the field this highlighter applies to.
        /// </summary>
        IFieldWithInstance GetField();
    }
}

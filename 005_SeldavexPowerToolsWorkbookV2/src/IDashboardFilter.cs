namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardFilter : IWorksheetReferenceDashboardZone, IDashboardZone
    {
        /// <summary>
        /// Gets the name of the datasource this filter applies to.
        /// </summary>
        string DataSourceName { get; }

        /// <summary>
        /// Gets the name (as defined in the datasource) of the field this filter filters.
        /// </summary>
        string FieldName { get; }

        /// <summary>
        /// Gets the field this filter applies to.
        /// </summary>
        IFieldWithInstance GetField();

        /// <summary>
        /// Gets the title for this filter.
        /// </summary>
        IFormattedText Title { get; }
    }
}

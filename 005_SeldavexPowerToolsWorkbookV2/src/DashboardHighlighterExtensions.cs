namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Groups extension methods for <see cref="IDashboardHighlighter"/>
    /// </summary>
    public static class DashboardHighlighterExtensions
    {
        /// <summary>
        /// Gets the field associated to the highlighter control, preferring captions from the <see cref="IFieldWithInstance.FieldInstance"/>.
        /// </summary>
        /// <param name="preferInstanceCaption">
        /// When <see langword="true"/> captions are preferred from <see cref="IFieldWithInstance.FieldInstance"/> rather than <see cref="IFieldWithInstance.Field"/> metadata.
        /// </param>
        /// <returns>
        /// The unwrapped field name when no matching field is found.
        /// </returns>
        public static string FieldCaption(this IDashboardHighlighter highlighter, bool preferInstanceCaption = false)
        {
            Guard.AgainstNull(highlighter, "highlighter");

            // May return null when no field matches; the null-conditional chain below keeps that
            // from throwing and ends at the raw field name.
            var fieldResult = highlighter.GetField();
            // Same caption order as the filter and legend versions: the preferred source first,
            // then the other, then FieldName with its square brackets removed. Keep the three in
            // step.
            return (preferInstanceCaption
                    ? fieldResult?.FieldInstance?.GetCaption() ?? fieldResult?.Field?.Caption
                    : fieldResult?.Field?.Caption ?? fieldResult?.FieldInstance?.GetCaption())
                   ?? highlighter.FieldName.UnwrapSquareBrackets();
        }

        /// <summary>
        /// Gets the caption of the data source the highlighter control relates to.
        /// </summary>
        /// <returns>
        /// <para>
        /// The <see cref="IDataSource.Caption"/> when a datasource match can be found based on <see cref="IDashboardHighlighter.DataSourceName"/>
        /// or otherwise the <see cref="IDashboardHighlighter.DataSourceName"/> as-is when no matching datasource can be found.
        /// </para>
        /// </returns>
        /// <see cref="DashboardFilterExtensions.DataSourceCaption"/>
        /// <see cref="DashboardLegendExtensions.DataSourceCaption"/>
        public static string DataSourceCaption(this IDashboardHighlighter highlighter)
        {
            Guard.AgainstNull(highlighter, "highlighter");

            // A null field, or a field without a data source, leaves only the stored data source
            // name.
            var dataSource = highlighter.GetField()?.DataSource;
            // A null Caption on a data source that was found also falls back to DataSourceName.
            return dataSource?.Caption ?? highlighter.DataSourceName;
        }
    }
}

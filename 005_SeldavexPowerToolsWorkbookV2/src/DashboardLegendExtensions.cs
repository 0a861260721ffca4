namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Groups extension methods for <see cref="IDashboardLegend"/>.
    /// </summary>
    public static class DashboardLegendExtensions
    {
        /// <summary>
        /// Gets the field associated to the legend control, preferring captions from the <see cref="IFieldWithInstance.FieldInstance"/>.
        /// </summary>
        /// <param name="preferInstanceCaption">
        /// When <see langword="true"/> captions are preferred from <see cref="IFieldWithInstance.FieldInstance"/> rather than <see cref="IFieldWithInstance.Field"/> metadata.
        /// </param>
        /// <returns>
        /// The unwrapped field name when no matching field is found.
        /// </returns>
        public static string FieldCaption(this IDashboardLegend legend, bool preferInstanceCaption = false)
        {
            Guard.AgainstNull(legend, "legend");

            // May return null when no field matches; the null-conditional chain below keeps that
            // from throwing and ends at the raw field name.
            var fieldResult = legend.GetField();
            // Same caption order as the filter and highlighter versions: the preferred source
            // first, then the other, then FieldName with its square brackets removed.
            return (preferInstanceCaption
                    ? fieldResult?.FieldInstance?.GetCaption() ?? fieldResult?.Field?.Caption
                    : fieldResult?.Field?.Caption ?? fieldResult?.FieldInstance?.GetCaption())
                   ?? legend.FieldName.UnwrapSquareBrackets();
        }

        /// <summary>
        /// Gets the caption of the data source the legend control relates to.
        /// </summary>
        /// <returns>
        /// <para>
        /// The <see cref="IDataSource.Caption"/> when a datasource match can be found based on <see cref="IDashboardLegend.DataSourceName"/>
        /// or otherwise the <see cref="IDashboardLegend.DataSourceName"/> as-is when no matching datasource can be found.
        /// </para>
        /// </returns>
        /// <see cref="DashboardFilterExtensions.DataSourceCaption"/>
        /// <see cref="DashboardHighlighterExtensions.DataSourceCaption"/>
        public static string DataSourceCaption(this IDashboardLegend legend)
        {
            Guard.AgainstNull(legend, "legend");

            // A null field, or a field without a data source, leaves only the stored data source
            // name.
            var dataSource = legend.GetField()?.DataSource;
            // DataSourceName is returned as stored, without unwrapping.
            return dataSource?.Caption ?? legend.DataSourceName;
        }
    }
}

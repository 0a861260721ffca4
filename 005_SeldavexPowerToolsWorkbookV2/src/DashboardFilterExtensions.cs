namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Groups extensions for <see cref="IDashboardFilter"/>.
    /// </summary>
    public static class DashboardFilterExtensions
    {
        /// <summary>
        /// Gets the field associated to the filter control, preferring captions from the <see cref="IFieldWithInstance.FieldInstance"/>.
        /// </summary>
        /// <param name="preferInstanceCaption">
        /// When <see langword="true"/> captions are preferred from <see cref="IFieldWithInstance.FieldInstance"/> rather than <see cref="IFieldWithInstance.Field"/> metadata.
        /// </param>
        /// <returns>
        /// The unwrapped field name when no matching field is found.
        /// </returns>
        public static string FieldCaption(this IDashboardFilter filter, bool preferInstanceCaption = false)
        {
            Guard.AgainstNull(filter, "filter");

            // May return null when no field matches; every access below is null-conditional so
            // that case falls through to the raw name.
            var fieldResult = filter.GetField();
            // With preferInstanceCaption the instance caption is tried first, otherwise the field
            // caption; whichever source is null yields to the other, and only when both are null
            // is the field name used without its square brackets.
            return (preferInstanceCaption
                    ? fieldResult?.FieldInstance?.GetCaption() ?? fieldResult?.Field?.Caption
                    : fieldResult?.Field?.Caption ?? fieldResult?.FieldInstance?.GetCaption())
                   ?? filter.FieldName.UnwrapSquareBrackets();
        }

        /// <summary>
        /// Gets the caption of the data source the filter control relates to.
        /// </summary>
        /// <returns>
        /// <para>
        /// The <see cref="IDataSource.Caption"/> when a datasource match can be found based on <see cref="IDashboardFilter.DataSourceName"/>
        /// or otherwise the <see cref="IDashboardFilter.DataSourceName"/> as-is when no matching datasource can be found.
        /// </para>
        /// </returns>
        /// <see cref="DashboardHighlighterExtensions.DataSourceCaption"/>
        /// <see cref="DashboardLegendExtensions.DataSourceCaption"/>
        public static string DataSourceCaption(this IDashboardFilter filter)
        {
            Guard.AgainstNull(filter, "filter");

            // A null field, or a field without a data source, leaves only the stored data source
            // name.
            var dataSource = filter.GetField()?.DataSource;
            // Falls back to DataSourceName as stored, without unwrapping, unlike FieldCaption.
            return dataSource?.Caption ?? filter.DataSourceName;
        }
    }
}

namespace Seldavex.PowerTools.Workbook
{ 
    /// <summary>
    /// Swaps data source references by name.
    /// </summary>
    public interface IDataSourceDependencies
    {
        /// <summary>
        /// This doesn't re-map members of hierarchies, etc. It just makes sense
        /// to ask a dependent object to remap objects it depends on.
        /// </summary>
        void ReplaceDataSourceReferences(string dataSourceName, DataSource newDataSource);
    }
}

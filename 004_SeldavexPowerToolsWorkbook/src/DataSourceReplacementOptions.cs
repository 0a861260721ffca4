namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// A default instance leaves the replaced data source in the file.
    /// </summary>
    public struct DataSourceReplacementOptions
    {
        /// <summary>
        /// When replacing a data source with another, specifies whether add items from the replaced data source
        /// to the final data source and delete the replaced data source from the file.
        /// </summary>
        public bool RemoveReplacedDataSource { get; set; }
    }
}

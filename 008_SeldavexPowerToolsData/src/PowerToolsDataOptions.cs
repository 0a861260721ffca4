namespace Seldavex.PowerTools.Data
{
    public class PowerToolsDataOptions
    {
        /// <summary>
        /// The supported database types that are available. This is exposed to allow customized configuration.
        /// </summary>
        public ISupportedDatabaseTypes SupportedDatabaseTypes { get; set; }

        public PowerToolsDataOptions()
        {
            // Starts with an empty registry; database types must be registered to be supported.
            SupportedDatabaseTypes = new SupportedDatabaseTypes();
        }
    }
}

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// A simple connection options cache using static storage.
    /// </summary>
    public class StaticTableauServerConnectionOptionsCache : ISeldavexServerConnectionOptionsCache
    {
        /// <summary>
        /// Static, so every instance of this class reads and writes one shared value; the setter
        /// has no locking.
        /// </summary>
        private static TableauServerConnectionOptions _options;

        /// <inheritdoc/>
        public TableauServerConnectionOptions CurrentOptions
        {
            get => _options;
            set => _options = value;
        }
    }
}

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Provides configuration options when saving a Simple Schema document using the write methods.
    /// </summary>
    public struct SimpleSchemaSaveOptions
    {
        /// <summary>
        /// Skips pre-write validation of the schema document passed to a save method.
        /// </summary>
        public bool SkipValidation { get; set; }
    }
}

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Represents a thumbnail.
    /// </summary>
    public abstract class ThumbnailBase : ImageBase, IHasUniqueId, IThumbnail, IImage
    {
        /// <summary>
        /// The name of the thumbnail.
        /// </summary>
        public abstract string Name { get; protected set; }

        /// <summary>
        /// The original width of the thumbnail.
        /// </summary>
        public abstract int Width { get; }

        /// <summary>
        /// The original height of the thumbnail.
        /// </summary>
        public abstract int Height { get; }

        #region IHasUniqueId

        /// <summary>
        /// The name doubles as the unique id, so renaming a thumbnail changes its identity.
        /// </summary>
        string IHasUniqueId.UniqueId
        {
            get { return this.Name; }
        }

        #endregion
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Validation;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Represents a collection of thumbnails.
    /// </summary>
    public sealed class ThumbnailCollection : IEnumerable<Thumbnail>
    {
        private readonly ThumbnailXmlWrapperCollection _collection;

        internal ThumbnailCollection(TableauFile workbook)
        {
            if (workbook == null) throw new ArgumentNullException("workbook");

            _collection = new ThumbnailXmlWrapperCollection(workbook);
        }

        public Thumbnail this[string name]
        {
            get
            {
                // Ordinal, case-sensitive match; returns null when nothing matches, including for
                // a null name.
                return this._collection.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal));
            }
        }

        /// <summary>
        /// Determines whether or not a name is in the collection.
        /// </summary>
        /// <param name="name">The thumbnail name to locate.</param>
        /// <returns>True if one or more items match the name passed in or false otherwise.</returns>
        public bool Contains(string name)
        {
            // Uses the same ordinal rule as the indexer, so Contains and the indexer always agree.
            return this._collection.Any(x => string.Equals(x.Name, name, StringComparison.Ordinal));
        }

        /// <summary>
        /// Length of the collection.
        /// </summary>
        public int Count
        {
            get { return this._collection.Count; }
        }

        /// <summary>
        /// Returns true if the collection contains this Thumbnail.
        /// </summary>
        /// <param name="item">Thumbnail to look for.</param>
        /// <returns>True if the Thumbnail exists in the collection.</returns>
        public bool Contains(Thumbnail item)
        {
            // Contains by item throws on null, unlike Contains by name, which simply returns
            // false.
            if (item == null) throw new ArgumentNullException("item");
            return this._collection.Contains(item);
        }

        /// <summary>
        /// Add a new Thumbnail to the collection if the name is unique.
        /// </summary>
        /// <param name="item">Thumbnail to add.</param>
        internal void Add(Thumbnail item)
        {
            if (item == null) throw new ArgumentNullException("item");
            // Names must be unique under ordinal comparison; "A" and "a" may both exist.
            if (this.Contains(item.Name)) throw new ArgumentException("Thumbnail name is not unique.");

            this._collection.Add(item);
        }

        /// <summary>
        /// Remove a Thumbnail from the collection.
        /// </summary>
        /// <param name="item">Thumbnail to remove.</param>
        /// <returns>True if the Thumbnail was removed successfully.</returns>
        internal bool Remove(Thumbnail item)
        {
            if (item == null) throw new ArgumentNullException("item");

            // Returns false rather than throwing when the item is not present.
            return this._collection.Remove(item);
        }

        #region IEnumerable<Thumbnail> Members

        /// <summary>
        /// Get the generic object enumerator.
        /// </summary>
        public IEnumerator<Thumbnail> GetEnumerator()
        {
            return this._collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._collection.GetEnumerator();
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Entry names are compared with PathComparer.Default. Disposal, or finalization, deletes temp
    /// files backing the entries unless LeaveTempFiles is set.
    /// </summary>
    public sealed class PackagedFileCollection : ICollection<PackagedFile>, IDisposable
    {
        private readonly IList<PackagedFile> _collection;
        private bool _disposed = false;

        /// <summary>
        /// Read when disposal runs, not when entries are added; when true nothing is deleted.
        /// </summary>
        public bool LeaveTempFiles { get; set; }

        /// <summary>
        /// The list is wrapped, not copied. Its IsReadOnly decides whether Add, Remove and Clear
        /// throw.
        /// </summary>
        internal PackagedFileCollection(IList<PackagedFile> list)
        {
            _collection = list ?? throw new ArgumentNullException(nameof(list));
        }

        /// <summary>
        /// Returns null when no entry matches; if several match, the first in list order wins.
        /// </summary>
        public PackagedFile this[string entryName] => _collection.FirstOrDefault(x => PathComparer.Default.Equals(x.Name, entryName));

        public PackagedFile this[int index] => _collection[index];

        /// <summary>
        /// Returns a value indicating whether the collection contains an item with the specified entry name.
        /// </summary>
        /// <param name="entryName">The name of the item to be located.</param>
        /// <returns>
        /// A value indicating whether the collection contains an item with the specified entry name.
        /// </returns>
        public bool Contains(string entryName) => _collection.Any(x => PathComparer.Default.Equals(x.Name, entryName));

        /// <summary>
        /// Each entry goes through its own Copy. LeaveTempFiles is not carried over, so the new
        /// collection starts with false.
        /// </summary>
        internal PackagedFileCollection Copy()
        {
            var list = new List<PackagedFile>(_collection.Count);
            foreach (var item in _collection)
                list.Add(item.Copy());

            return new PackagedFileCollection(list);
        }

        #region ICollection<PackagedFile> Members

        /// <summary>
        /// Entries dropped here are no longer seen at disposal, so their temp files are not deleted
        /// by this collection.
        /// </summary>
        public void Clear() => _collection.Clear();

        public void CopyTo(PackagedFile[] array, int arrayIndex) => _collection.CopyTo(array, arrayIndex);

        public bool IsReadOnly => _collection.IsReadOnly;

        public int Count => _collection.Count;

        /// <summary>
        /// Inserts an item into the <see cref="PackagedFileCollection" />.
        /// </summary>
        /// <param name="item">The object to add to the <see cref="PackagedFileCollection" />.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="item" /> is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException">An item with the same entry name already exists in the collection.</exception>
        /// <exception cref="System.NotSupportedException">The <see cref="PackagedFileCollection" /> is read-only.</exception>
        public void Add(PackagedFile item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            // Uniqueness is by name under PathComparer, unlike Contains(PackagedFile), which uses
            // the list's own equality; a distinct item with an equivalent name is refused.
            if (this.Contains(item.Name))
                throw new ArgumentException("Entry name is not unique.");
            _collection.Add(item);
        }

        /// <summary>
        /// Determines whether the <see cref="PackagedFileCollection" /> contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="PackagedFileCollection" />.</param>
        /// <returns>
        /// 	<see langword="true"/> if item is found in the <see cref="PackagedFileCollection" />; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Contains(PackagedFile item) => _collection.Contains(item);

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="PackagedFileCollection" />.
        /// </summary>
        /// <param name="item">The object to remove from the <see cref="PackagedFileCollection" />.</param>
        /// <returns>
        /// <see langword="true"/> if item was successfully removed from the <see cref="PackagedFileCollection" />; otherwise, <see langword="false"/>. This method also returns <see langword="false"/> if item is not found in the original <see cref="PackagedFileCollection" />.
        /// </returns>
        /// <exception cref="System.NotSupportedException">The <see cref="PackagedFileCollection" /> is read-only.</exception>
        public bool Remove(PackagedFile item) => _collection.Remove(item);

        public IEnumerator<PackagedFile> GetEnumerator() => _collection.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _collection.GetEnumerator();

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not consulted, so deletion also runs from the finalizer. A failed
        /// delete is logged and the remaining files are still tried. Setting _disposed afterwards
        /// makes later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (!LeaveTempFiles)
                {
                    foreach (PackagedFile file in _collection)
                    {
                        if (file.Content is TempFileContentSource)
                        {
                            var tempFile = ((TempFileContentSource)file.Content).TempFile;
                            try
                            {
                                tempFile.Delete();
                            }
                            catch (Exception ex)
                            {
                                Logger.Warning(ex, "Error deleting temp file used as packaged file content source. File: {0}", tempFile.FullName);
                            }
                        }
                    }
                }

                _disposed = true;
            }
        }

        ~PackagedFileCollection()
        {
            Dispose(false);
        }

        #endregion
    }
}

/*
 * Exposes a workbook's map sources as an enumerable backed by an internal wrapper collection, with
 * lookup by position or by exact ordinal name. Only code in the same assembly can add or remove
 * items. Adding keeps names unique.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook
{
	public sealed class MapSourceCollection : IEnumerable<MapSource>
    {
        private readonly MapSourceXmlWrapperCollection _collection;

        internal MapSourceCollection(TableauFile workbook)
        {
            Guard.AgainstNull(workbook, nameof(workbook));
            _collection = new MapSourceXmlWrapperCollection(workbook);
        }

        public bool Contains(MapSource item)
        {
            Guard.AgainstNull(item, nameof(item));
            return _collection.Contains(item);
        }

        public bool Contains(string name)
        {
            Guard.AgainstNull(name, nameof(name));
            // The ordinal comparison means names that differ only in case count as distinct.
            return ((IEnumerable<MapSource>)_collection).Any(x => string.Equals(x.Name, name, StringComparison.Ordinal));
        }

        public MapSource this[int index] => _collection[index];


        /// <summary>
        /// Returns null rather than throwing when no name matches, which MapSource.CopyTo relies on
        /// to detect a conflict.
        /// </summary>
        public MapSource this[string name] => ((IEnumerable<MapSource>)_collection).FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal));

        public int Count => _collection.Count;


        internal void Add(MapSource item)
        {
            Guard.AgainstNull(item, nameof(item));

            // Uses the same ordinal name match as Contains(string), so a caller replacing a source
            // must Remove it first.
            if (Contains(item.Name))
            {
                throw new ArgumentException("Map Source name is not unique.");
            }

			_collection.Add(item);
        }

		internal bool Remove(MapSource item)
		{
			Guard.AgainstNull(item, nameof(item));

			return _collection.Remove(item);
		}

		public IEnumerator<MapSource> GetEnumerator() => _collection.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _collection.GetEnumerator();
    }
}

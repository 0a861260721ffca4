/*
 * Wraps a private List<T> so that code outside sees a read-only IList<T>, while internal code can
 * still change it through MutableCollection. Every IList<T> member forwards to a
 * ReadOnlyCollection<T> over that same list. Reads therefore reflect internal changes at once.
 * Writes through the interface (Add, Insert, Remove, RemoveAt, Clear and the indexer setter) throw
 * NotSupportedException.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Accessing <see cref="ReadOnlyCollection{T}"/> with readonly capabilities(excl. indexed getter/setter)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal sealed class ReadOnlyInternalMutableCollection<T> : IList<T>
    {
        private readonly IList<T> _collection;
        /// <summary>
        /// A view over `_collection`, not a copy, whose IsReadOnly reports true.
        /// </summary>
        private readonly IList<T> _readOnlyCollection;

        public ReadOnlyInternalMutableCollection()
        {
            _collection = new List<T>();
            _readOnlyCollection = new ReadOnlyCollection<T>(_collection);
        }

        /// <summary>
        /// The input is copied into a new List&lt;T&gt;, so later changes to the source sequence
        /// are not seen here.
        /// </summary>
        public ReadOnlyInternalMutableCollection(IEnumerable<T> collection)
        {
            _collection = new List<T>(collection);
            _readOnlyCollection = new ReadOnlyCollection<T>(_collection);
        }

        /// <summary>
        /// The only route for edits. ListExtensions.ReplaceColumnReference unwraps through it to
        /// change items in place.
        /// </summary>
        internal IList<T> MutableCollection => _collection;

        public int IndexOf(T item)
        {
            return _readOnlyCollection.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            // Forwarding to the read-only view rejects the call with NotSupportedException, as do
            // the other mutating members below.
            _readOnlyCollection.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _readOnlyCollection.RemoveAt(index);
        }

        public T this[int index]
        {
            get { return _readOnlyCollection[index]; }
            set { _readOnlyCollection[index] = value; }
        }

        public void Add(T item)
        {
            _readOnlyCollection.Add(item);
        }

        public void Clear()
        {
            _readOnlyCollection.Clear();
        }

        public bool Contains(T item)
        {
            return _readOnlyCollection.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _readOnlyCollection.CopyTo(array, arrayIndex);
        }

        public int Count => _readOnlyCollection.Count;

        public bool IsReadOnly => _readOnlyCollection.IsReadOnly;

        public bool Remove(T item)
        {
            return _readOnlyCollection.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _readOnlyCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _readOnlyCollection.GetEnumerator();
        }
    }
}

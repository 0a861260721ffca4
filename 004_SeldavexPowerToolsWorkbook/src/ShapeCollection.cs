/*
 * Presents a workbook's shapes as a name-indexed collection, backed by a wrapper collection built
 * for that workbook. Every name lookup uses ordinal, case-sensitive comparison. Add rejects
 * duplicate names and shapes bound to another workbook, pointing callers to Shape.CopyTo, and both
 * Add and Remove are internal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class ShapeCollection : IEnumerable<Shape>
    {
        private readonly ShapeFfsXmlWrapperCollection _collection;
        private readonly TableauFile _workbook;

        internal ShapeCollection(TableauFile workbook)
        {
            _workbook = workbook ?? throw new ArgumentNullException(nameof(workbook));
            _collection = new ShapeFfsXmlWrapperCollection(workbook);
        }

        public int Count => _collection.Count;

        /// <summary>
        /// Returns the first shape whose name matches, or null when none does; a null name matches
        /// only a shape whose Name is null.
        /// </summary>
        public Shape this[string name] =>
            _collection.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal));

        public bool Contains(Shape item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            // Uses the backing collection's Contains rather than comparing names.
            return _collection.Contains(item);
        }

        public bool Contains(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            return _collection.Any(x => string.Equals(x.Name, name, StringComparison.Ordinal));
        }

        internal void Add(Shape item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            // The name check runs before the workbook check, so a foreign shape with a clashing
            // name reports the name error.
            if (Contains(item.Name))
            {
                throw new ArgumentException("Shape name is not unique.");
            }

            if (!ReferenceEquals(_workbook, item.Workbook))
            {
                throw new ArgumentException("Cannot add a shape from another workbook. Use the CopyTo() method.");
            }

            _collection.Add(item);
        }

        /// <summary>
        /// Null throws; otherwise the result comes straight from the backing collection's Remove.
        /// </summary>
        internal bool Remove(Shape item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            return _collection.Remove(item);
        }

        public IEnumerator<Shape> GetEnumerator() => _collection.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _collection.GetEnumerator();
    }
}

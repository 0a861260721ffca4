/*
 * Keeps a workbook's windows in a WindowXmlWrapperCollection and refuses a second window with the
 * same case-sensitive name. Name lookups scan in order with ordinal comparison, and removal also
 * removes the window's thumbnail from the workbook, so windows and thumbnails stay paired by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    [SuppressMessage("ReSharper", "CSharpWarnings::CS1591", Justification = "This is verified manually")]
    [ExcludeFromCodeCoverage]
    internal sealed class WindowCollection : IEnumerable<Window>
    {
        private readonly WindowXmlWrapperCollection _collection;
        private readonly TableauFile _workbook;

        internal WindowCollection(TableauFile workbook)
        {
            _workbook = workbook ?? throw new ArgumentNullException(nameof(workbook));
            _collection = new WindowXmlWrapperCollection(workbook);
        }

        /// <summary>
        /// Returns the first window whose name matches exactly, or null when none does.
        /// </summary>
        public Window this[string name] => _collection.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal));

        public Window this[int index] => _collection[index];

        public bool Contains(string name)
        {
            return _collection.Any(x => string.Equals(x.Name, name, StringComparison.Ordinal));
        }

        public int Count => _collection.Count;

        internal void Add(Window item)
        {
            Guard.AgainstNull(item, nameof(item));

            // The check is ordinal, so "Sales" and "sales" may both be added.
            if (Contains(item.Name))
            {
                throw new ArgumentException("Window name is not unique.");
            }

            _collection.Add(item);
        }

        public bool Contains(Window item)
        {
            Guard.AgainstNull(item, nameof(item));

            // Checks for this window object, not just its name.
            return _collection.Contains(item);
        }

        internal bool Remove(Window item)
        {
            Guard.AgainstNull(item, nameof(item));

            var removed = _collection.Remove(item);
            if (removed)
            {
                // The thumbnail is looked up only after a successful removal, by the window's name
                // in its own workbook, and removed from this collection's workbook.
                var thumb = item.Thumbnail;
                if (thumb != null)
                {
                    this._workbook.Thumbnails.Remove(thumb);
                }
            }
            return removed;
        }

        public IEnumerator<Window> GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        internal int IndexOf(Window window)
        {
            return _collection.IndexOf(window);
        }
    }
}

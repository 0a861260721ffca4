/*
 * Holds the columns of one data source, built from its Column and Group XML elements, and answers
 * lookups by name, caption or index. The constructor groups column elements and group elements by
 * name across all the given definition sets and turns each group into one ColumnBase through
 * ColumnFactory, so same-named elements in different sets become a single column, with plain
 * columns listed before groups. Add ties each member to the owning DataSource instance and keeps
 * names unique. Remove takes the object out of the list and then deletes its XML from every
 * definition set of the item's data source: referencing column instances, its own definitions, and
 * styles and default sorts keyed on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class ColumnCollection : IEnumerable<ColumnBase>
    {
        /// <summary>
        /// Definition sets the collection was built from; the constructor reads them once for
        /// columns and once for groups.
        /// </summary>
        private readonly IEnumerable<DataSourceLocalType> _ffsXmlSet;
        private readonly DataSource _ds;
        /// <summary>
        /// List order is constructor order (columns, then groups) followed by anything added later;
        /// the int indexer and enumeration follow it.
        /// </summary>
        private readonly IList<ColumnBase> _collection;

        internal ColumnCollection(IEnumerable<DataSourceLocalType> ffsXmlSet, DataSource ds)
        {
            _ds = Guard.AgainstNull(ds, "ds");
            Guard.AgainstNullOrEmpty(ffsXmlSet, "ffsXmlSet");

            _ffsXmlSet = ffsXmlSet;
            _collection = new List<ColumnBase>();

            // We need to create collections for columns and groups
            // These may be represented as overloaded versions of the <column>element
            foreach (IGrouping<string, Physical.Column> grp in _ffsXmlSet.SelectMany(xds=>xds.Column).GroupBy(cs => cs.Name.DefaultNonEmptyValue()))
            {
                // Each group holds every Column element sharing a name across all definition sets,
                // so two sets defining the same column yield one ColumnBase.
                _collection.Add(ColumnFactory.Create(grp, ds, false));
            }
            foreach (IGrouping<string, Group> grp in _ffsXmlSet.SelectMany(xds => xds.Group).GroupBy(cs => cs.Name.DefaultNonEmptyValue()))
            {
                _collection.Add(ColumnFactory.Create(grp, ds));
            }
        }

        public ColumnBase FindByName(string name)
        {
            // Ordinal, case-sensitive match on Name; returns null when nothing matches, or the
            // first in list order if several do.
            return _collection.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal));
        }

        public int Count => _collection.Count;

        /// <summary>
        /// An ExplicitCaption match anywhere in the list wins over a Caption match, so a later
        /// column with explicit caption "Sales" beats an earlier one whose Caption is "Sales"; null
        /// when neither matches.
        /// </summary>
        public ColumnBase this[string caption] => _collection.FirstOrDefault(x => string.Equals(x.ExplicitCaption, caption, StringComparison.Ordinal))
                                                  ?? _collection.FirstOrDefault(x => string.Equals(x.Caption, caption, StringComparison.Ordinal));

        public ColumnBase this[int index] => _collection[index];

        /// <summary>
        /// Checks Caption only, so this can be false for a caption the string indexer still finds
        /// through ExplicitCaption.
        /// </summary>
        public bool Contains(string caption) => _collection.Any(x => string.Equals(x.Caption, caption, StringComparison.Ordinal));

        public bool ContainsName(string name) => _collection.Any(x => string.Equals(x.Name, name, StringComparison.Ordinal));

        internal void Add(ColumnBase item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            // Identity, not name: a column from a different DataSource instance is rejected even
            // if both sources share a name.
            if (!ReferenceEquals(_ds, item.DataSource))
            {
                throw new ArgumentException("Cannot add a column from data source named \"" + item.DataSource.Name +
                                            "\" to this data source named \"" + _ds.Name + "\".");
            }
            // Uniqueness is by Name (ordinal); captions may repeat.
            if (ContainsName(item.Name))
            {
                throw new ArgumentException($"Column name is not unique. Caption: {item.Caption}, Name: {item.Name}");
            }
            _collection.Add(item);
        }

        internal bool Remove(ColumnBase item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            // XML cleanup runs only when the object was in this list; an absent item returns false
            // and changes nothing.
            bool removed = _collection.Remove(item);
            if (removed)
            {
                IEnumerable<DataSourceLocalType> file = ((IFfsXmlWrapper<DataSourceLocalType>)item.DataSource).FfsXmlSet;
                // The bracket-wrapped name is what column-instance column attributes and the final
                // style and sort removal are matched against.
                var colName = item.Name.WrapWithSquareBrackets();
                foreach (DataSourceLocalType dslt in file)
                {
                    // (1) remove column instances that reference the column
                    // (2) delete the column and group definitions
                    if (dslt.ColumnInstance != null)
                    {
                        // Iterates a snapshot because Untyped.Remove detaches nodes from the tree
                        // being enumerated.
                        foreach (Physical.ColumnInstance ci in dslt.ColumnInstance.ToList())
                        {
                            if (ci.Column.NonEmptyAttributeValues().Any(c => colName.Equals(c, StringComparison.Ordinal)))
                            {
                                ci.Untyped.Remove();

                                // Styles and default sorts keyed on the removed instance's own
                                // field names are dropped along with it.
                                foreach (string fieldName in ci.Name.NonEmptyAttributeValues())
                                {
                                    dslt.RemoveAllStylesForField(fieldName);
                                    dslt.RemoveDefaultSortsForField(fieldName);
                                }
                            }
                        }
                    }

                    // Columns and groups expose their XML through different wrapper interfaces, so
                    // both checks are needed to delete either kind.
                    if (item is IFfsXmlWrapper<Physical.Column> ffsCol)
                    {
                        foreach (Physical.Column c in ffsCol.FfsXmlSet.ToList())
                        {
                            c.Untyped.Remove();
                        }
                    }

                    if (item is IFfsXmlWrapper<Group> ffsGrp)
                    {
                        foreach (Group g in ffsGrp.FfsXmlSet.ToList())
                        {
                            g.Untyped.Remove();
                        }
                    }

                    // Last, clear styles and default sorts keyed directly on the column's
                    // bracketed name in this definition set.
                    dslt.RemoveAllStylesForField(colName);
                    dslt.RemoveDefaultSortsForField(colName);
                }
            }
            return removed;
        }

        public IEnumerator<ColumnBase> GetEnumerator() => _collection.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _collection.GetEnumerator();
    }
}

/*
 * Represents a data source's set column over one or more Group elements that stand for the same
 * set; reads use the first matching group and writes go to all of them. Assigning the group set
 * derives the column Id from the first group's name and searches the data source's folders for a
 * folder name. The same assignment also drops the cached GroupFilter. The Caption and IsHidden
 * setters write to every group, and they clear the attribute instead of storing a default. Copy
 * clones the first group into each data source element of the destination and builds the new
 * column through ColumnFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.FieldFoldersCT;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook
{
    public class Set : ColumnBase, IFfsXmlWrapper<Group>
    {
        /// <summary>
        /// Holds an array copy of the groups given, so later reads do not re-run a deferred query.
        /// </summary>
        private IEnumerable<Group> _ffsXmlSet;
        private string _folderName;
        private GroupFilter _groupFilter;

        public override ColumnType ColumnType { get; } = ColumnType.Set;

        internal Set(IEnumerable<Group> ffsXmlSet, DataSource ds)
            : base(ds)
        {
            FfsXmlSet = ffsXmlSet;
        }

        private IEnumerable<Group> FfsXmlSet
        {
            get => _ffsXmlSet;
            set
            {
                // Null or empty input throws, which guarantees that First() below finds an
                // element.
                Guard.AgainstNullOrEmpty(value, nameof(value));
                _ffsXmlSet = value.ToArray();

                var gbGroup = value.First();
                string name = gbGroup.Name.DefaultNonEmptyValue();
                // The Id joins the data source name with the group name, after
                // UnwrapSquareBrackets has been applied to it; OnIdChanged writes a
                // bracket-wrapped name back.
                Id = new ColumnReferenceString(DataSource.Name, name.UnwrapSquareBrackets(), false);

                // scan folder for 1st matching folder name
                foreach (DataSourceLocalType ds in ((IFfsXmlWrapper<DataSourceLocalType>)DataSource).FfsXmlSet)
                {
                    // Searches data source elements in order and stops at the first one that
                    // yields a non-empty folder name; elements without a match are passed over.
                    var folders = ds.FindFoldersContainingItemName(name);

                    if (!folders.IsNullOrEmpty())
                    {
                        // take first non-empty folder name found (even if duplicated in other matching folders)
                        _folderName = folders.SelectMany(f => f.Name.NonEmptyAttributeValues()).FirstOrDefault();
                        if (!string.IsNullOrEmpty(_folderName))
                        {
                            break;
                        }
                    }
                }

                // Reset so that the next GroupFilter read rebuilds from the newly assigned groups.
                _groupFilter = null;
            }
        }

        public override string FolderName => _folderName;

        /// <summary>
        /// Counts as renamed when any group carries a non-empty caption.
        /// </summary>
        public override bool IsRenamed => FfsXmlSet.Any(xGrp => xGrp.Caption.NonEmptyAttributeValues().Any());

        public override bool IsHidden
        {
            get
            {
                foreach (var gb in FfsXmlSet)
                {
                    // Hidden when any group says so; a missing value counts as not hidden.
                    if (gb.Hidden.DefaultNonEmptyValue() ?? false)
                    {
                        return true;
                    }
                }

                return false;
            }
            set
            {
                foreach (var gb in FfsXmlSet)
                {
                    // False removes the attribute from each group instead of writing false.
                    if (value == false)
                    {
                        gb.Hidden = null;
                    }
                    else
                    {
                        gb.Hidden.SetAllOrCreateSingle(value);
                    }
                }
            }
        }

        internal override string ExplicitCaption
        {
            get
            {
                // Returns the first non-empty caption across the groups in order, or null when
                // none has one.
                foreach (var gb in FfsXmlSet)
                {
                    string v = gb.Caption.DefaultNonEmptyValue();
                    if (!string.IsNullOrEmpty(v))
                    {
                        return v;
                    }
                }

                return null;
            }
        }

        public override string Caption
        {
            get => FfsXmlSet.First().GetDisplayCaption();
            set
            {
                string valueToUse = null;

                // Null, or a value equal to the first group's name, clears all captions instead of
                // storing a redundant one. Only other values are checked for visible characters.
                if (value != null && FfsXmlSet.First().Name.DefaultNonEmptyValue() != value)
                {
                    if (!value.ContainsVisibleCharacters())
                    {
                        throw new ArgumentException("Caption must contain visible characters.", nameof(value));
                    }

                    valueToUse = value;
                }
                else
                {
                    valueToUse = null;
                }

                foreach (var gb in FfsXmlSet)
                {
                    if (valueToUse == null)
                    {
                        gb.Caption = null;
                    }
                    else
                    {
                        gb.Caption.SetAllOrCreateSingle(valueToUse);
                    }
                }
            }
        }

        public GroupFilter GroupFilter
        {
            get
            {
                // Cached after the first build. A null result is not cached, so when no group has
                // filters every read checks again.
                if (_groupFilter != null)
                {
                    return _groupFilter;
                }

                var filterWrappers = FfsXmlSet.SelectMany(x => x.GroupFilter);
                if (filterWrappers.IsNullOrEmpty())
                {
                    return null;
                }

                return _groupFilter = new GroupFilter(filterWrappers, null);
            }
        }

        /// <summary>
        /// The set counts as a user filter when any of its groups reports one.
        /// </summary>
        public bool GetIsUserFilter() => FfsXmlSet.Any(xGrp => xGrp.GetIsUserFilter());

        /// <summary>
        /// Nothing to flush, because every setter writes straight into the group elements.
        /// </summary>
        protected override void OnFlushChanges()
        {
        }

        protected override ColumnBase Copy(DataSource destination)
        {
            Guard.AgainstNull(destination, nameof(destination));

            // Only the first group is cloned, once for each destination data source element. Each
            // clone is appended to that element's Group list, which is created if missing. A
            // destination with two elements therefore yields a column over two groups.
            var ffsXmlSet = FfsXmlSet.First();
            var dsSet = ((IFfsXmlWrapper<DataSourceLocalType>)destination).FfsXmlSet;
            var set = new List<Group>(dsSet.Count());
            foreach (var dsRow in dsSet)
            {
                var value = (Group)ffsXmlSet.Clone();
                dsRow.Group ??= new List<Group>();
                dsRow.Group.Add(value);

                set.Add(value);
            }
            return ColumnFactory.Create(set, destination);
        }

        protected override void OnIdChanged()
        {
            base.OnIdChanged();

            // Writes the new column name, wrapped by WrapWithSquareBrackets, into every group's
            // Name so the elements follow the Id.
            string columnCaption = Id.ColumnName.WrapWithSquareBrackets();
            foreach (Group item in FfsXmlSet)
            {
                item.Name.SetAllOrCreateSingle(columnCaption);
            }
        }

        /// <summary>
        /// The interface setter routes through the private setter, so the Id, the folder name and
        /// the filter cache are all recomputed.
        /// </summary>
        IEnumerable<Group> IFfsXmlWrapper<Group>.FfsXmlSet
        {
            get => FfsXmlSet;
            set => FfsXmlSet = value;
        }

        public override string ToString() => Caption + " (Set)";
    }
}

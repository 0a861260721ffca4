/*
 * Wraps a workbook's data sources in an enumerable collection backed by a wrapper collection built
 * from the owning workbook. It offers lookups by caption, name, index and connection type, and
 * resolves column references to columns. Add enforces a unique caption, rejects the reserved
 * caption "Parameters", attaches the item to the workbook, and bumps its name until no other
 * source shares it. Remove can also drop related shared views, relationships and dependencies, and
 * drops packaged files that no remaining source uses. Replace builds on Add and Remove and then
 * rewrites references through a dependency search.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class DataSourceCollection : IEnumerable<DataSource>, IBufferChanges
    {
        /// <summary>
        /// Backing store; enumeration, the index lookup, Count, membership and the actual insert
        /// and removal all go through it.
        /// </summary>
        private readonly DataSourceFfsXmlWrapperCollection _collection;

        /// <summary>
        /// A null workbook throws before the wrapper collection is built from it.
        /// </summary>
        internal DataSourceCollection(TableauFile workbook)
        {
            Workbook = workbook ?? throw new ArgumentNullException(nameof(workbook));
            _collection = new DataSourceFfsXmlWrapperCollection(Workbook);
        }

        internal TableauFile Workbook { get; }

        /// <summary>
        /// Matches captions ordinally (case-sensitive) and returns the first match, or null when
        /// none matches.
        /// </summary>
        public DataSource this[string caption]
        {
            get { return this.FirstOrDefault(x => string.Equals(x.Caption, caption, StringComparison.Ordinal)); }
        }

        /// <summary>
        /// Out-of-range behaviour is whatever the backing collection does.
        /// </summary>
        public DataSource this[int index]
        {
            get { return _collection[index]; }
        }

        /// <summary>
        /// Ordinal, case-sensitive name match; returns null when no source has the name.
        /// </summary>
        public DataSource FindByName(string name)
        {
            return this.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal));
        }

        /// <summary>
        /// Returns null for invalid or parameter references, for references without a data source
        /// name, and when no source has that name. Otherwise it resolves the column within the
        /// matching data source.
        /// </summary>
        public ColumnBase FindColumn(ColumnReferenceString columnReference)
        {
            Guard.AgainstNull(columnReference, nameof(columnReference));

            if (!columnReference.IsValid || columnReference.IsParameter)
            {
                return null;
            }

            DataSource dataSource = null;
            if (!string.IsNullOrEmpty(columnReference.DataSourceName))
            {
                dataSource = FindByName(columnReference.DataSourceName);
            }

            if (dataSource == null)
            {
                return null;
            }

            // When caption references are allowed, a lookup by column name in KnownColumns is
            // tried first; the Id comparison below is the fallback.
            if (columnReference.AllowCaptionReference)
            {
                ColumnBase match = dataSource.KnownColumns[columnReference.ColumnName];
                if (match != null)
                {
                    return match;
                }
            }

            return dataSource.KnownColumns.FirstOrDefault(x => x.Id.Equals(columnReference, true));
        }

        /// <summary>
        /// Throws on a null caption instead of returning false.
        /// </summary>
        public bool Contains(string caption)
        {
            if (caption == null)
            {
                throw new ArgumentNullException(nameof(caption));
            }

            return this.Any(x => string.Equals(x.Caption, caption, StringComparison.Ordinal));
        }

        /// <summary>
        /// Membership is decided by the backing collection, not by caption or name.
        /// </summary>
        public bool Contains(DataSource item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            return _collection.Contains(item);
        }

        public int Count
        {
            get { return _collection.Count; }
        }

        /// <summary>
        /// A null caption makes the uniqueness check throw ArgumentNullException. A duplicate
        /// caption is reported before the reserved-name check, so a second "Parameters" gets the
        /// "not unique" message.
        /// </summary>
        public void Add(DataSource item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            // Validation
            if (Contains(item.Caption))
            {
                throw new ArgumentException("Data Source caption is not unique.");
            }

            if (item.Caption.Equals("Parameters", StringComparison.Ordinal))
            {
                throw new ArgumentException($"Data Source caption '{item.Caption}' is a reserved name and cannot be used.");
            }

            item.SetWorkbook(Workbook);

            // Name uniqueness
            while (FindByName(item.Name) != null)
            {
                // The item is not yet in the collection, so it never collides with itself; the
                // name is bumped repeatedly until FindByName finds no other source.
                item.Name = item.Name.IncrementConflictBuster(ConflictBusterOption.None);
            }

            _collection.Add(item);
        }

        /// <summary>
        /// Returns false when the item is not in the collection, and then nothing else in the
        /// workbook is touched.
        /// </summary>
        internal bool Remove(DataSource item, bool keepRelatedThings = false)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            // Packaged files and shared views are captured before the item leaves the collection.
            var itemPackagedFiles = item.GetPackagedFiles().ToList();
            var sharedViews = item.GetCorrespondingSharedViews();

            var isRemoved = _collection.Remove(item);

            if (isRemoved)
            {
                // With keepRelatedThings set, as Replace does, shared views, relationships and
                // dependencies stay, but packaged-file cleanup below still runs.
                if (!keepRelatedThings)
                {
                    foreach (var sharedView in sharedViews)
                    {
                        sharedView?.Untyped.Remove();
                    }

                    if (Workbook.XFile.Workbook.DataSourceRelationships != null)
                    {
                        foreach (var relationshipContainer in Workbook.XFile.Workbook.DataSourceRelationships)
                        {
                            if (relationshipContainer.DataSourceRelationship != null)
                            {
                                // Matches relationships whose Source or Target contains the name
                                // case-sensitively. ToList snapshots them so removing elements
                                // does not disturb the enumeration.
                                foreach (var relationship in relationshipContainer.DataSourceRelationship.Where(x =>
                                    x.Source.ContainsValue(
                                        item.Name,
                                        SeldavexConstants.CaseSensitiveStringComparer) ||
                                    x.Target.ContainsValue(
                                        item.Name,
                                        SeldavexConstants.CaseSensitiveStringComparer)).ToList())
                                {
                                    relationship.Untyped.Remove();
                                }
                            }

                            if (relationshipContainer.DataSourceDependencies != null)
                            {
                                // SingleOrDefault throws if more than one dependency in a
                                // container names this source.
                                var dependency = relationshipContainer.DataSourceDependencies.SingleOrDefault(x =>
                                    x.DataSource.ContainsValue(item.Name, SeldavexConstants.CaseSensitiveStringComparer));
                                if (dependency != null)
                                {
                                    dependency.Untyped.Remove();
                                }
                            }
                        }
                    }
                }

                // Lazy query: each Contains below re-enumerates the sources left after removal. A
                // packaged file still used by another source is kept.
                var remainingPackagedFiles = this.SelectMany(x => x.GetPackagedFiles());

                foreach (var packagedFile in itemPackagedFiles)
                {
                    if (!remainingPackagedFiles.Contains(packagedFile))
                    {
                        this.Workbook.PackagedFiles.Remove(packagedFile);
                    }
                }
            }

            return isRemoved;
        }

        /// <summary>
        /// Lazily filters by type.Equals on each source's connection type; a null type throws.
        /// </summary>
        public IEnumerable<DataSource> FindByType(ConnectionType type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            return _collection.Where(x => type.Equals(x.Connection.Type));
        }

        public IEnumerator<DataSource> GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        /// <summary>
        /// When options give no format, one is guessed from a .tds or .tdsx extension and otherwise
        /// stays null. The file is opened read-only with shared read and closed after the import
        /// returns. The importer is chosen from the workbook's product version and
        /// AllowUnknownProductVersions.
        /// </summary>
        public DataSource Import(string fileName, DataSourceImportOptions options = default)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (!options.FileFormat.HasValue)
            {
                options.FileFormat = DataSourceFileFormatHelper.TryGuessByFileExtension(fileName);
            }

            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return DataSourceImporterFactory
                    .Get(Workbook.Version.ProductVersion, options.AllowUnknownProductVersions)
                    .Import(this, stream, fileName, options);
            }
        }

        /// <summary>
        /// No file name is passed, so no format is guessed here, and the caller's stream is not
        /// disposed.
        /// </summary>
        public DataSource Import(Stream stream, DataSourceImportOptions options = default)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            return DataSourceImporterFactory
                .Get(Workbook.Version.ProductVersion, options.AllowUnknownProductVersions)
                .Import(this, stream, null, options);
        }

        /// <summary>
        /// Forwards the flush to every data source. Each one must implement IBufferChanges or the
        /// cast throws.
        /// </summary>
        void IBufferChanges.FlushChanges()
        {
            foreach (var item in this)
            {
                ((IBufferChanges)item).FlushChanges();
            }
        }

        /// <summary>
        /// The old source must already be a member, and passing the same instance twice does
        /// nothing. The new source is added only if absent, and Add may throw or rename it.
        /// </summary>
        public void Replace(DataSource oldDataSource, DataSource newDataSource)
        {
            if (oldDataSource == null)
            {
                throw new ArgumentNullException(nameof(oldDataSource));
            }

            if (newDataSource == null)
            {
                throw new ArgumentNullException(nameof(newDataSource));
            }

            if (!Contains(oldDataSource))
            {
                throw new ArgumentException("data source must be part of the same workbook", nameof(oldDataSource));
            }

            if (ReferenceEquals(oldDataSource, newDataSource))
            {
                return;
            }

            if (!Contains(newDataSource))
            {
                Add(newDataSource);
            }

            // Removal comes after Add, so a new source with the old one's caption is rejected by
            // Add while the old one is still present. Related items are kept so they can be
            // retargeted.
            Remove(oldDataSource, keepRelatedThings: true);

            // The new name is read after Add, so it reflects any renaming; a rename happens only
            // when the names differ ordinally.
            if (!string.Equals(oldDataSource.Name, newDataSource.Name, StringComparison.Ordinal))
            {
                // Rename any references made to the removed datasource to the new one.

                var search = new DependencySearch();
                search.Scope.AddWorkbook(Workbook);
                // Rewrites only data source names that match the old name case-sensitively.
                search.DataSourceFound += (s, e) =>
                {
                    if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.DataSourceName, oldDataSource.Name))
                    {
                        e.ReplacementDataSourceName = newDataSource.Name;
                    }
                };
                search.Execute();
            }
        }
    }
}

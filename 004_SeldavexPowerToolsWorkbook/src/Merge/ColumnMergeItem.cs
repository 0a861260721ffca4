/*
 * Merges data source columns, where each column artifact hangs off a parent data source artifact.
 * Conflict checks group columns by the destination name of their parent, so two columns only
 * compete when their data sources land in the same destination data source. CopyArtifact copies
 * each column into that destination data source and records an IColumnCopyResult per artifact.
 * MergeCompleted then uses those records to rewrite references in related artifacts merged from
 * the same workbook whenever a column name or its data source name changed. CopyArtifact must
 * therefore run before MergeCompleted, because _copyResults is their shared state.
 */
namespace Seldavex.PowerTools.Workbook.Merge
{
    using System.Collections.Generic;
    using System.Linq;
    using Physical;

    internal class ColumnMergeItem : MergeItem
    {
        #region Private data members
        
        /// <summary>
        /// One entry per successfully copied artifact, filled by CopyArtifact and read by
        /// HandleDependencyRenaming; Add throws if the same artifact is copied twice.
        /// </summary>
        private readonly Dictionary<MergeItemArtifact, IColumnCopyResult> _copyResults = new Dictionary<MergeItemArtifact, IColumnCopyResult>();
        #endregion

        #region Internal constructor

        internal ColumnMergeItem(MergeItemKey key, MergeCoordinator coordinator) : base(key, coordinator)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Locates the parent merge item of this object's MergeItemKey, gets the collection of
        /// all MergeItemArtifacts stored for that item, and then returns the parent artifact that
        /// equals this object's parent.
        /// </summary>
        /// <param name="artifact">Artifact whose parent should be returned.</param>
        /// <returns>The artifact's parent.</returns>
        public override MergeItemArtifact GetParentArtifact(MergeItemArtifact artifact)
        {
            // Single throws unless exactly one artifact of the parent item has this column's
            // DataSource as its merge object.
            base.GetParentArtifact(artifact);

            var parent = GetParentMergeItem();

            return parent.GetAllArtifacts().Single(x => x.MergeObject == ((ColumnBase)artifact.MergeObject).DataSource);
        }

        /// <summary>
        /// Checks for conflict between all storedobjects in this MergeItem, all of which have
        /// the same ElementIdentity.Name and ElementIdentity.Parent.Name properties, and
        /// which should merge into one item in the output.
        /// </summary>
        protected override bool CheckForConflict()
        {
            var parent = GetParentMergeItem();
            
            // The grouping is case-sensitive on the parent's destination name. Example: columns
            // from two workbooks whose data sources both map to "Sales" share a group; if one data
            // source was renamed to a different destination name, the columns fall into separate
            // groups.
            var artifactGroups = GetAllArtifacts()
                                 .Select(a => new {ParentArtifact = GetParentArtifact(a), Artifact = a})
                                 .GroupBy(x => x.ParentArtifact.DestinationName, x => x.Artifact,
                                          SeldavexConstants.CaseSensitiveStringComparer);

            foreach (var group in artifactGroups)
            {
                // Two or more unresolved columns heading into the same destination data source are
                // a conflict.
                int items = group.Count(x => x.ConflictResolution == ConflictResolution.None);

                if (items > 1)
                {
                    // No conflict resolution and more than one item.
                    return true;
                }
                // If every column in the group is resolved, a target that is left out of the merge
                // still counts as a conflict.
                if (items == 0)
                {
                    // Every item has been resolved only if there is no target.
                    if (group.Any(x => x.IsTarget && !x.IsIncludedInMerge))
                    {
                        // Did not previously merge with the specified target, so results are unpredictable.
                        return true;
                    }
                }
                // A group in which no column is included also counts as a conflict.
                if (!group.Any(x => x.IsIncludedInMerge))
                {
                    // Entire group was excluded.
                    return true;
                }
            }
            // Only reached when no group hits any of the three conflict rules.
            return false;
        }
        /// <summary>
        /// Checks whether this MergeItem could possibly need to have conflicts resolved.
        /// </summary>
        public override bool CanHaveConflicts
        {
            get
            {
                var parent = GetParentMergeItem();
                // Columns whose parent data source is renamed are ignored, since they go into a
                // destination data source of their own. Any remaining group of two or more may
                // need resolution. Example: three columns whose parents all keep the destination
                // name "Sales" give one group of three, so this returns true.
                var groups = GetAllArtifacts()
                             .Select(a => new { ParentArtifact = GetParentArtifact(a), Artifact = a })
                             .Where(x => x.ParentArtifact.ConflictResolution != ConflictResolution.Rename)
                             .GroupBy(x => x.ParentArtifact.DestinationName,
                                      SeldavexConstants.CaseSensitiveStringComparer);

                foreach (var group in groups)
                {
                    int items = group.Count();

                    if (items > 1)
                    {
                        // More than one item.
                        return true;
                    }
                }
                return false;
            }
        }
        protected override IHasUniqueId CopyArtifact(TableauFile destination, MergeItemArtifact artifact)
        {
            var column = (ColumnBase) artifact.MergeObject;
            IColumnCopyResult copyResult;
            var parent = GetParentMergeItem();
            // The parent data source artifact is matched by workbook; Single throws unless exactly
            // one exists. A missing destination data source means nothing is copied and null is
            // returned.
            var parentArtifact = parent.GetAllArtifacts().Single(x => x.Workbook == artifact.Workbook);
            var parentName = parentArtifact.DestinationName;
            var ds = destination.DataSources[parentName];

            if (ds == null)
            {
                return null;
            }

            if (artifact.IsTarget)
            {
                // The target column is first copied under its destination name, then the original
                // column object is removed from its own data source's KnownColumns, so that only
                // the copy remains.
                copyResult = column.CopyTo(ds, artifact.DestinationName, false);
                Remove(destination, column);

            }
            else
            {
                // None copies with true and Rename copies under the destination name with false;
                // any other resolution, such as Exclude, copies nothing and yields null.
                switch (artifact.ConflictResolution)
                {
                    case ConflictResolution.None:
                        copyResult = column.CopyTo(ds, true);
                        break;
                    case ConflictResolution.Rename:
                        copyResult = column.CopyTo(ds, artifact.DestinationName, false);
                        break;
                    default:
                        copyResult = null;
                        break;
                }
            }
            if (copyResult == null)
            {
                return null;
            }
            _copyResults.Add(artifact, copyResult); // Enables name changes to be matched up when fixing dependency references.

            return copyResult.NewColumn;
        }
        protected internal override void Remove(TableauFile workbook, object objectToRemove)
        {
            // Takes an object and throws ArgumentException for anything that is not a ColumnBase.
            if (!(objectToRemove is ColumnBase))
            {
                throw new System.ArgumentException("Must be an object of type " + typeof (ColumnBase).Name + ".", nameof(objectToRemove));
            }
            var dsc = (ColumnBase) objectToRemove;

            dsc.DataSource.KnownColumns.Remove(dsc);
        }
        internal override bool WorkbookHasName(TableauFile destination, string name)
        {
            // Looks only inside the data source named by the key's parent; if the destination
            // lacks that data source, the name counts as free.
            var ds = destination.DataSources[Key.Parent.Name];

            if (ds == null) return false;

            return ds.KnownColumns.Contains(name);
        }
        protected override MergeItemKey GenerateKey(IHasUniqueId named)
        {
            var column = named as ColumnBase;

            // Builds a two-level key, with the column's data source key as the parent and the
            // column under it.
            return new MergeItemKey(new MergeItemKey(column.DataSource), column);
        }
        internal override void MergeCompleted()
        {
            // The base completion runs before references are rewritten, and _copyResults must
            // already be filled by CopyArtifact.
            base.MergeCompleted();

            HandleDependencyRenaming();
        }
        #endregion

        #region Private Implementation

        private void HandleDependencyRenaming()
        {
            // Only artifacts whose ArtifactObject is a column and that have a recorded copy result
            // are processed; with none, nothing happens.
            var arts = (from a in GetAllArtifacts()
                        let copyResult = _copyResults.ContainsKey(a) ? _copyResults[a] : null
                        where a.ArtifactObject != null && a.ArtifactObject is ColumnBase && copyResult != null
                        select a).ToList();

            if (!arts.Any())
            {
                return;
            }

            foreach (var source in arts)
            {
                var column = (ColumnBase) source.ArtifactObject;

                foreach (var src in Sources)
                {
                    // Within each processed artifact, a source is handled only when it is that
                    // artifact itself or has no ArtifactObject.
                    if (src.ArtifactObject != null && src != source)
                    {
                        continue;
                    }
                    var copyResult = _copyResults[source];
                    // The old data source name comes from the source's merge object and the new
                    // one from the copied column. Example: "Sales" copied into "Sales (1)"
                    // triggers rewriting even when no column name changed.
                    var oldDsName = ((ColumnBase) src.MergeObject).DataSource.Name;
                    var newDsName = copyResult.NewColumn.DataSource.Name;

                    if (AnythingRenamed(copyResult) || !string.Equals(oldDsName, newDsName))
                    {
                        // If any of the column captions were renamed, we need to replace references to the old column
                        // or DataSource.
                        var scope = new DependencySearchScope();

                        // The search scope holds the artifacts merged from the same workbook as
                        // this source, so only references in those artifacts are rewritten.
                        foreach (var artifact in src.FindMergedArtifactsFromSameWorkbook())
                        {
                            AddArtifactToSearchScope(scope, artifact);
                        }
                        ReplaceDependencyReferences(scope, oldDsName, newDsName, copyResult);
                    }
                }
            }
        }
        private void ReplaceDependencyReferences(DependencySearchScope searchScope, string oldDataSourceName, string newDataSourceName, IColumnCopyResult nameMap)
        {
            if (searchScope == null) throw new System.ArgumentNullException(nameof(searchScope));
            if (oldDataSourceName == null) throw new System.ArgumentNullException(nameof(oldDataSourceName));
            if (newDataSourceName == null) throw new System.ArgumentNullException(nameof(newDataSourceName));
            if (nameMap == null) throw new System.ArgumentNullException(nameof(nameMap));

            var search = new DependencySearch(searchScope);

            search.ColumnFound += (sender, e) =>
            {
                // A found reference is changed only when its data source name matches the old name
                // ordinally and its column name is a key in NameMap. Both parts are then set to
                // the new column's data source name and the new column's name.
                if (!string.Equals(e.DataSourceName, oldDataSourceName, System.StringComparison.Ordinal))
                {
                    return;
                }
                
                if (nameMap.NameMap.ContainsKey(e.ColumnName))
                {
                    e.ReplacementDataSourceName = nameMap.NewColumn.DataSource.Name;
                    e.ReplacementColumnName = nameMap.NewColumn.Name;
                }
            };
            search.Execute();
        }
        private void AddArtifactToSearchScope(DependencySearchScope scope, MergeItemArtifact artifact)
        {
            if (scope == null) throw new System.ArgumentNullException(nameof(scope));
            // A null artifact or one with no ArtifactObject adds nothing. Objects are dispatched
            // by type, the first matching type wins, and types not listed are ignored.
            if (artifact == null) return;

            if (artifact.ArtifactObject != null)
            {
                if (artifact.ArtifactObject is Action) scope.AddAction((Action) artifact.ArtifactObject);
                else if (artifact.ArtifactObject is Sheet) scope.AddSheet((Sheet)artifact.ArtifactObject);
                else if (artifact.ArtifactObject is DataSource) scope.AddDataSource((DataSource)artifact.ArtifactObject);
                else if (artifact.ArtifactObject is Parameters.Parameter) scope.AddParameter(Coordinator.Destination, (Parameters.Parameter) artifact.ArtifactObject);
                else if (artifact.ArtifactObject is ColumnBase) scope.AddColumn((ColumnBase) artifact.ArtifactObject);
            }
        }
        /// <summary>
        /// Returns true as soon as any NameMap entry maps a name to a different one, compared
        /// ordinally. Example: Price→Price and Cost→Cost (1) gives true; an empty map gives false.
        /// </summary>
        private bool AnythingRenamed(IColumnCopyResult copyResult)
        {
            foreach (var kvp in copyResult.NameMap)
            {
                if (!string.Equals(kvp.Key, kvp.Value, System.StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

    }
}

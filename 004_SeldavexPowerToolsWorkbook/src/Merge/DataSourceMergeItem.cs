namespace Seldavex.PowerTools.Workbook.Merge
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Physical;

    /// <summary>
    /// Merges data sources and rewrites references to renamed ones after merge.
    /// </summary>
    internal class DataSourceMergeItem : DependencyMergeItem<DataSource>
    {
        #region Internal constructor

        internal DataSourceMergeItem(MergeItemKey key, MergeCoordinator coordinator) : base(key, coordinator)
        {
        }
        #endregion

        #region Methods
        
        protected internal override MergeItemKey GenerateKey(DataSource obj)
        {
            return new MergeItemKey(obj);
        }
        internal override bool WorkbookHasName(TableauFile destination, string caption)
        {
            return destination.DataSources[caption] != null;
        }
        protected internal override void Remove(TableauFile workbook, DataSource objectToRemove)
        {
            workbook.DataSources.Remove(objectToRemove, false);
        }
        protected override void ReplaceDependencyReferences(DependencySearchScope searchScope, string oldId, DataSource newDependency)
        {
            if (searchScope == null) throw new ArgumentNullException(nameof(searchScope));
            if (oldId == null) throw new ArgumentNullException(nameof(oldId));
            if (newDependency == null) throw new ArgumentNullException(nameof(newDependency));

            var search = new DependencySearch(searchScope);

            search.DataSourceFound += (sender, e) =>
            {
                // Data source ids are compared case-sensitively.
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(oldId, e.DataSourceName))
                {
                    e.ReplacementDataSourceName = newDependency.Name;
                }
            };
            search.Execute();
        }
        protected override string GetDependencyId(DataSource dependency)
        {
            return dependency.Name;
        }
        internal override void MergeCompleted()
        {
            base.MergeCompleted();
            HandleDependencyRenaming();
        }
        /// <summary>
        /// FFS: Adhoc calculations in a worksheet may reference columns in joined-to
        /// data sources elsewhere in a workbook. When a data source reference is changed
        /// elsewhere, we need to search for columns in the source data source, and if
        /// they exist in the destination data source we need to rename AdHoc calculations
        /// to match up with the name that was given to the column when it was merged with
        /// the destination.
        /// </summary>
        protected override void ReplaceNonRenamedReferences(MergeItemArtifact source, string oldId, DataSource newDs)
        {
            // Identify all calculations in worksheets that will be changed when a column is merged.
            // For each column in a worksheet, check whether it will be renamed, and if so mark the ds name and
            // column reference to be changed accordingly when we search for references.

            var columnRenameMap = new Dictionary<string, string>();
            // Name conflicts are checked against the destination workbook that holds the new data
            // source.
            var workbook = newDs.Workbook.XFile.Workbook;
            // Wherever there are adhoc calculations, we need to search the destination workbook and check whether there are conflicts in the destination data source.
            var scope = new DependencySearchScope();

            foreach (var ws in source.FindMergedArtifactsFromSameWorkbook().Select(x => x.ArtifactObject).OfType<Worksheet>())
            {
                // Find adhoc calcs based on any worksheets that are a part of the merge.
                scope.AddSheet(ws);

                var dependencies = ws.FfsXmlSet.SelectMany(xws => xws.FindDataSourceDependencies(oldId));

                if (dependencies != null)
                {
                    foreach (var dependency in dependencies)
                    {
                        foreach (var column in dependency.GetAdhocCalculatedFieldColumns())
                        {
                            var name = column.Name.DefaultNonEmptyValue();
                            // Map keys and values hold names without square brackets; the lookup
                            // against the workbook uses the bracketed form.
                            var xname = name.UnwrapSquareBrackets();

                            if (columnRenameMap.ContainsKey(xname)) continue;

                            var newName = xname;
                            var foundConflict = false;

                            // Loops until the name is free both in the data source and among names
                            // already handed out, so two calcs never get the same new name.
                            // Example: Calc conflicting becomes the next busted name.
                            while (workbook.ContainsColumnName(newDs.Name, name) || columnRenameMap.ContainsValue(newName))
                            {
                                newName = newName.IncrementConflictBuster();
                                name = newName.WrapWithSquareBrackets();
                                foundConflict = true;
                            }

                            if (foundConflict)
                            {
                                columnRenameMap.Add(xname, newName);
                            }
                        }
                        foreach (var instance in dependency.GetAdhocCalculatedFieldColumnInstances())
                        {
                            var name = instance.Name.DefaultNonEmptyValue();
                            var xname = name.UnwrapSquareBrackets();

                            // Instances whose column was already mapped keep that mapping.
                            if (columnRenameMap.ContainsKey(xname)) continue;

                            var newName = xname;
                            var foundConflict = false;

                            while (workbook.ContainsColumnInstanceName(newDs.Name, name) ||
                                   columnRenameMap.ContainsValue(newName))
                            {
                                // Instance names are incremented in their bracketed form and the
                                // map stores the unwrapped result.
                                name = name.IncrementConflictBuster(ConflictBusterOption.BracketedColumnInstanceName);
                                newName = name.UnwrapSquareBrackets();
                                foundConflict = true;
                            }

                            if (foundConflict)
                            {
                                columnRenameMap.Add(xname, newName);
                            }
                        }
                    }
                }
            }
            var search = new DependencySearch(scope);

            search.ColumnFound += (s, e) =>
            {
                // Only references to the old data source id are rewritten; the comparison is
                // ordinal.
                if (!string.Equals(e.DataSourceName, oldId, StringComparison.Ordinal))
                {
                    return;
                }

                // The data source name is left as is here; only mapped column names change.
                if (columnRenameMap.ContainsKey(e.ColumnName))
                {
                    e.ReplacementColumnName = columnRenameMap[e.ColumnName];
                }
            };
            search.Execute();
        }
        #endregion

    }
}

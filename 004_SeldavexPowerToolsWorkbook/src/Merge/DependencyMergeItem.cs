/*
 * Base logic for merge items whose objects other workbook objects refer to by id: when merging
 * changes a dependency's id, the references to it are rewritten. HandleDependencyRenaming compares
 * each source's original id with the id of the artifact it now maps to. On a change, it puts the
 * artifacts merged from that source's workbook into a DependencySearchScope and passes it to the
 * subclass's ReplaceDependencyReferences. Subclasses supply id extraction and the rewriting, and
 * may override ReplaceNonRenamedReferences for ids that stayed the same.
 */
using System;
using System.Linq;
using Seldavex.PowerTools.Workbook.Parameters;

namespace Seldavex.PowerTools.Workbook.Merge
{
    internal abstract class DependencyMergeItem<TDependency> :
        CopyableMergeItem<TDependency>
        where TDependency : IHasUniqueId, ICopyable<TDependency>
    {
        #region Abstract Members

        protected abstract void ReplaceDependencyReferences(DependencySearchScope searchScope, String oldId, TDependency newDependency);

        protected abstract String GetDependencyId(TDependency dependency);

        #endregion

        protected DependencyMergeItem(MergeItemKey key, MergeCoordinator coordinator)
            : base(key, coordinator)
        {
        }

        /// <summary>
        /// Hook for sources whose id did not change; empty by default, so nothing is rewritten
        /// unless a subclass overrides it.
        /// </summary>
        protected virtual void ReplaceNonRenamedReferences(MergeItemArtifact source, string oldId, TDependency newDependency)
        {
        }

        /// <summary>
        /// A null artifact is skipped, but a null scope throws. An artifact object of a type not
        /// listed here is left out of the scope. Parameters are the only kind added together with
        /// Coordinator.Destination.
        /// </summary>
        private void AddArtifactToSearchScope(DependencySearchScope scope, MergeItemArtifact artifact)
        {
            if (scope == null)
            {
                throw new ArgumentNullException("scope");
            }

            if (artifact == null)
            {
                return;
            }

            else if (artifact.ArtifactObject != null)
            {
                if (artifact.ArtifactObject is Action)
                {
                    scope.AddAction((Action)(Object)artifact.ArtifactObject);
                }
                else if (artifact.ArtifactObject is Sheet)
                {
                    scope.AddSheet((Sheet)(Object)artifact.ArtifactObject);
                }
                else if (artifact.ArtifactObject is DataSource)
                {
                    scope.AddDataSource((DataSource)(Object)artifact.ArtifactObject);
                }
                else if (artifact.ArtifactObject is Parameter)
                {
                    scope.AddParameter(Coordinator.Destination, (Parameter)(Object)artifact.ArtifactObject);
                }
                else if (artifact.ArtifactObject is ColumnBase)
                {
                    scope.AddColumn((ColumnBase)(Object)artifact.ArtifactObject);
                }
            }
        }

        /// <summary>
        /// Only artifacts whose object is a TDependency are processed. Each is matched with the
        /// sources that have no artifact object of their own, plus the source that is that artifact
        /// itself.
        /// </summary>
        protected void HandleDependencyRenaming()
        {
            foreach (var dependencyArtifact in GetAllArtifacts())
            {
                if (dependencyArtifact.ArtifactObject != null && dependencyArtifact.ArtifactObject is TDependency)
                {
                    var newId = GetDependencyId((TDependency)(Object)dependencyArtifact.ArtifactObject);
                    var newDependency = (TDependency)(Object)dependencyArtifact.ArtifactObject;

                    foreach (var targetArtifact in Sources.Where(s => s.ArtifactObject == null || s == dependencyArtifact))
                    {
                        // The old id is read from the source's MergeObject, and the new id from
                        // the artifact's object. Any difference under
                        // SeldavexConstants.CaseSensitiveStringComparer counts as a rename.
                        var oldId = GetDependencyId((TDependency)(Object)targetArtifact.MergeObject);

                        if (!SeldavexConstants.CaseSensitiveStringComparer.Equals(oldId, newId))
                        {
                            // A fresh scope is built for each renamed source, so rewriting covers
                            // only artifacts merged from that source's workbook.
                            var searchScope = new DependencySearchScope();

                            foreach (var mergedArtifact in targetArtifact.FindMergedArtifactsFromSameWorkbook())
                            {
                                AddArtifactToSearchScope(searchScope, mergedArtifact);
                            }

                            ReplaceDependencyReferences(searchScope, oldId, newDependency);
                        }
                        else
                        {
                            ReplaceNonRenamedReferences(targetArtifact, oldId, newDependency);
                        }
                    }
                }
            }
        }
    }
}

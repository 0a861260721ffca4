using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.Merge
{
    internal class ShapeMergeItem : DependencyMergeItem<Shape>
    {
        internal ShapeMergeItem(MergeItemKey key, MergeCoordinator coordinator) : base(key, coordinator) { }
        protected internal override MergeItemKey GenerateKey(Shape obj) => new MergeItemKey(obj);

        internal override void ArtifactCreated(MergeItemArtifact artifact)
        {
            base.ArtifactCreated(artifact);
            // Shapes use the FileName option whenever a unique name is generated for a rename.
            artifact.RenameConflictBusterOption = ConflictBusterOption.FileName;
        }

        internal override bool WorkbookHasName(TableauFile destination, string name)
        {
            return destination.Shapes[name] != null;
        }

        /// <summary>
        /// Only sources still at None are considered. Choices the user has already made are never
        /// changed here.
        /// </summary>
        protected override void AttemptAutomaticConflictResolution()
        {
            base.AttemptAutomaticConflictResolution();

            // if there's no target, see if there's any duplicate pairs of assets. if they're the same, nuke one of the matching pairs
            if (Target == null)
            {
                MergeItemArtifact firstArtifact = Sources.FirstOrDefault();
                if (firstArtifact == null) return;

                // Sources not yet resolved
                if (firstArtifact.ConflictResolution != ConflictResolution.None) return;

                foreach (MergeItemArtifact otherArtifact in Sources.Skip(1))
                {
                    // Any decided or differing source aborts the whole step. For sources A, B and
                    // C where only C differs, nothing is excluded.
                    if (otherArtifact.ConflictResolution != ConflictResolution.None) return;

                    if (((Shape)firstArtifact.MergeObject).ImageMatches((Shape)otherArtifact.MergeObject) == false) return;
                }

                // if we get this far, the rest of the artifacts are identical to the first so kill them
                foreach (MergeItemArtifact x in Sources.Skip(1))
                    x.ResolveConflict(ConflictResolution.Exclude);
            }
            // if there's a target and any of the sources match that target, exclude them in favor of the targeet
            else
            {
                // With a target, each matching source is excluded on its own, and non-matching
                // ones remain in conflict.
                Shape target = (Shape)Target.MergeObject;

                foreach (MergeItemArtifact x in Sources)
                {
                    if (x.ConflictResolution != ConflictResolution.None) continue;
                    if (((Shape)x.MergeObject).ImageMatches(target) == false) continue;

                    // if we get this far, the item is identical so we should exclude it in favor of the target
                    x.ResolveConflict(ConflictResolution.Exclude);
                }
            }
        }

        protected internal override void Remove(TableauFile workbook, Shape objectToRemove)
        {
            workbook.Shapes.Remove(objectToRemove);
        }

        protected override void ReplaceDependencyReferences(DependencySearchScope searchScope, string oldId, Shape newDependency)
        {
            if (searchScope == null) throw new ArgumentNullException("searchScope");
            if (oldId == null) throw new ArgumentNullException("oldId");
            if (newDependency == null) throw new ArgumentNullException("newDependency");

            DependencySearch search = new DependencySearch(searchScope);
            search.ShapeFound += (object sender, DependencySearch.ShapeFoundEventArgs e) =>
            {
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(oldId, e.ShapeName))
                    e.ReplacementShapeName = newDependency.Name;
            };

            search.Execute();
        }

        protected override string GetDependencyId(Shape dependency) => dependency.Name;

        internal override void MergeCompleted()
        {
            base.MergeCompleted();

            HandleDependencyRenaming();
        }
    }
}

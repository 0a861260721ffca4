/*
 * Merges workbook actions from several workbooks and removes duplicate copies of the same action.
 * In automatic conflict resolution, each artifact's action XML is compared with a reference
 * action: the Target, or the first source when there is no Target. Equal artifacts are excluded
 * and differing ones are renamed. When a merged action's name changes, ReplaceDependencyReferences
 * runs a DependencySearch whose ActionFound handler swaps the old name for the new one, matched
 * case-sensitively. That renaming is started from MergeCompleted after the base completion step.
 */
namespace Seldavex.PowerTools.Workbook.Merge
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Physical;

    internal sealed class ActionMergeItem : DependencyMergeItem<Action>
    {
        #region Internal constructor

        internal ActionMergeItem(MergeItemKey key, MergeCoordinator coordinator) : base(key, coordinator)
        {
        }
        #endregion

        protected internal override MergeItemKey GenerateKey(Action obj)
        {
            return new MergeItemKey(obj);
        }

        protected override void AttemptAutomaticConflictResolution()
        {
            // The base pass runs first, so any resolution it assigns makes the check below return
            // early.
            base.AttemptAutomaticConflictResolution();

            var list = GetAllArtifacts().ToList();

            // Resolutions already set, whether by the user or by the base pass, are never
            // overwritten; the automatic pass only runs when every artifact is still unresolved.
            if (list.Any(x => x.ConflictResolution != ConflictResolution.None)) {
                return;
            }

            // The reference action is the explicit Target if one exists, otherwise the first
            // source; with neither there is nothing to compare against.
            Action target = null;

            if (Target == null) {
                var firstSource = Sources.FirstOrDefault();

                if (firstSource != null) {
                    target = (Action) firstSource.MergeObject;
                }
            } else {
                target = (Action) Target.MergeObject;
            }

            if (target == null) {
                return;
            }
            // The action is compared element by element across its set of XML elements rather than
            // as one element.
            var targetActions = ((IFfsXmlWrapper<Physical.Workbook.ActionsLocalType.ActionLocalType>)target).FfsXmlSet;

            foreach (var artifact in list) {
                // The reference action is skipped, so it keeps resolution None and stays as the
                // single surviving copy.
                if (target == (Action)artifact.MergeObject) {
                    continue;
                }
                var mergeActions = ((IFfsXmlWrapper<Physical.Workbook.ActionsLocalType.ActionLocalType>)artifact.MergeObject).FfsXmlSet;
                var areAllEqual  = true;

                foreach (var xAction in mergeActions) {
                    // Elements are paired by XML element name; SingleOrDefault throws if the
                    // reference action has more than one element with that name.
                    var action = targetActions.SingleOrDefault(x => x.Untyped.Name == xAction.Untyped.Name);

                    if (action == null) {
                        areAllEqual = false;
                        break;
                    }
                    // The clone takes the reference action's name, so a difference only in name
                    // does not count; the artifact's own XML is left unchanged.
                    var clone = xAction.Clone();

                    action.Name.CopyAllToElement(clone); // There is no other way to ignore a whole element except to overwrite it.
                    if (!XNode.DeepEquals(clone.Untyped, action.Untyped)) {
                        areAllEqual = false;
                        break;
                    }
                }

                // Example: sources A and B hold the same action XML under different names, so B is
                // excluded; if B lacks an element or any attribute differs, B is renamed instead.
                if (areAllEqual) {
                    // If the sources are all entirely equal, there is no reason to save more than one copy.
                    artifact.ResolveConflict(ConflictResolution.Exclude);
                } else {
                    artifact.ResolveConflict(ConflictResolution.Rename, artifact.GenerateUniqueDestinationName());
                }
            }
        }
        protected internal override void Remove(TableauFile workbook, Action objectToRemove)
        {
            workbook.Actions.Remove(objectToRemove);
        }
        internal override bool WorkbookHasName(TableauFile destination, string name)
        {
            return destination.Actions[name] != null;
        }
        /// <summary>
        /// Rewrites every reference to oldId inside the given scope so that it points to the name
        /// the action ended up with in the destination.
        /// </summary>
        protected override void ReplaceDependencyReferences(DependencySearchScope searchScope, string oldId, Action newDependency)
        {
            if (searchScope == null) throw new System.ArgumentNullException(nameof(searchScope));
            if (oldId == null) throw new System.ArgumentNullException(nameof(oldId));
            if (newDependency == null) throw new System.ArgumentNullException(nameof(newDependency));

            var search = new DependencySearch(searchScope);

            search.ActionFound += (sender, e) =>
            {
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(oldId, e.ActionName))
                {
                    e.ReplacementActionName = newDependency.Name;
                }
            };
            search.Execute();
        }
        protected override string GetDependencyId(Action dependency)
        {
            return dependency.Name;
        }
        /// <summary>
        /// The base completion runs before the references are rewritten.
        /// </summary>
        internal override void MergeCompleted()
        {
            base.MergeCompleted();

            HandleDependencyRenaming();
        }
    }
}

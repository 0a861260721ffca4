/*
 * Tracks one keyed item, such as a sheet or parameter, across a merge: an optional target artifact
 * already in the destination workbook plus source artifacts from incoming workbooks. SetTarget and
 * AddSource build the artifacts and pass each new one to the ArtifactCreated hook. DetectConflicts
 * settles this item's conflict state and then walks every coordinator item whose key has this key
 * as Parent. ExecuteMerge copies the chosen artifacts into the destination, and subclasses supply
 * type-specific copying, name lookup and removal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

namespace Seldavex.PowerTools.Workbook.Merge
{
    public abstract class MergeItem
    {
        /// <summary>
        /// Read-only view over _sources, created once in the constructor; since it wraps the list,
        /// sources added later still show through Sources.
        /// </summary>
        private readonly ReadOnlyCollection<MergeItemArtifact> _readOnlySources;
        private readonly List<MergeItemArtifact> _sources;

        protected MergeItem(MergeItemKey key, MergeCoordinator coordinator)
        {
            Key = key;
            _sources = new List<MergeItemArtifact>(1);
            _readOnlySources = _sources.AsReadOnly();
            Coordinator = coordinator;
        }

        public MergeItemKey Key { get; }
        public MergeItemArtifact Target { get; private set; }
        public ReadOnlyCollection<MergeItemArtifact> Sources { get { return _readOnlySources; } }
        public bool HasConflicts { get; protected set; }

        [Obfuscation(Exclude = true)]
        internal MergeCoordinator Coordinator { get; }

        /// <summary>
        /// False with no sources, or with exactly one source and no target, because nothing can
        /// clash; e.g. a target plus one source returns true.
        /// </summary>
        public virtual bool CanHaveConflicts
        {
            get
            {
                if (Sources.Count == 0)
                    return false;

                if (Sources.Count == 1 && Target == null)
                    return false;

                return true;
            }
        }

        public virtual bool IsHidden { get; }

        protected virtual bool CheckForConflict()
        {
            // Counts artifacts whose resolution is None. With target and one source both None the
            // count is 2, so there is a conflict; with the target None and the source Excluded the
            // count is 1 and the later check finds the target included, so there is none.
            int numResolvedWorkbooks = GetAllArtifacts().Count(x => x.ConflictResolution == ConflictResolution.None);

            // conflict if we have more than one unresolved workbooks
            if (numResolvedWorkbooks > 1)
                return true;

            // conflict if we have an target workbook and it's excluded from this merge
            if (numResolvedWorkbooks == 0 && Target != null && Target.IsIncludedInMerge == false)
                return true;

            // conflict if we have no workbooks to merge
            bool hasIncludedWorkbook = GetAllArtifacts().Any(x => x.IsIncludedInMerge);
            // Reached when, for example, two sources are both Excluded and there is no target: the
            // count is 0 and nothing remains to merge.
            if (hasIncludedWorkbook == false)
                return true;


            // no conflict
            return false;
        }

        protected virtual void AttemptAutomaticConflictResolution()
        {
            // do nothing
        }

        protected abstract IHasUniqueId CopyArtifact(TableauFile destination, MergeItemArtifact artifact);

        /// <summary>
        /// A target is copied under its destination name and its original is removed from the
        /// destination. A source left at None is copied with the other CopyTo overload, a renamed
        /// source uses its DestinationName, and any other resolution, such as Exclude, yields the
        /// default value.
        /// </summary>
        protected IHasUniqueId CopyArtifact<TCopyable>(TableauFile destination, MergeItemArtifact artifact)
            where TCopyable : ICopyable<TCopyable>, IHasUniqueId
        {
            TCopyable copyable = (TCopyable)artifact.MergeObject;
            TCopyable result;

            if (artifact.IsTarget)
            {
                //clone it and then remove it from the destination
                result = copyable.CopyTo(destination, artifact.DestinationName, false);
                Remove(destination, copyable);
            }
            else
            {
                switch (artifact.ConflictResolution)
                {
                    case ConflictResolution.None:
                        result = copyable.CopyTo(destination, true);
                        break;
                    case ConflictResolution.Rename:
                        result = copyable.CopyTo(destination, artifact.DestinationName, false);
                        break;
                    default:
                        result = default(TCopyable);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Lazily yields the target first, if any, then the sources in the order they were added.
        /// </summary>
        public IEnumerable<MergeItemArtifact> GetAllArtifacts()
        {
            if (Target != null)
                yield return Target;

            foreach (MergeItemArtifact source in Sources)
                yield return source;
        }

        [Obfuscation(Exclude = true)]
        internal bool AddSource(IHasUniqueId sourceArtifact, TableauFile workbook)
        {
            if (_sources.Any(x => x.MergeObject == sourceArtifact))
                return false;

            var mergeArtifact = new MergeItemArtifact(sourceArtifact, workbook, this, isTarget: false);
            _sources.Add(mergeArtifact);
            ArtifactCreated(mergeArtifact);

            return true;
        }

        [Obfuscation(Exclude = true)]
        internal void SetTarget(IHasUniqueId targetArtifact, TableauFile workbook)
        {
            if (targetArtifact == null)
            {
                Target = null;
                return;
            }

            Target = new MergeItemArtifact(targetArtifact, workbook, this, isTarget: true);
            ArtifactCreated(Target);
        }

        [Obfuscation(Exclude = true)]
        internal abstract bool WorkbookHasName(TableauFile destination, string name);

        /// <summary>
        /// A renamed target is copied under its new name, and CopyArtifact removes its original. An
        /// included target that is not renamed keeps its own object. An excluded target gets no
        /// ArtifactObject here, and only sources not marked Exclude are copied.
        /// </summary>
        internal void ExecuteMerge(TableauFile destination)
        {
            if (Target != null)
            {
                if (Target.ConflictResolution == ConflictResolution.Rename)
                    Target.ArtifactObject = CopyArtifact(destination, Target);
                else if (Target.IsIncludedInMerge)
                    Target.ArtifactObject = Target.MergeObject;
            }

            foreach (MergeItemArtifact artifact in Sources)
            {
                if (artifact.ConflictResolution != ConflictResolution.Exclude)
                    artifact.ArtifactObject = CopyArtifact(destination, artifact);
            }
        }

        public bool DetectConflicts()
        {
            bool hasConflict = true;

            // When no conflict is possible, every resolution is reset. skipBubbling stops each
            // reset from calling DetectConflicts again for every artifact.
            if (CanHaveConflicts == false)
            {
                hasConflict = false;

                foreach (MergeItemArtifact x in GetAllArtifacts())
                    x.ClearConflictResolution(skipBubbling: true);
            }
            else
            {
                // Overrides may call ResolveConflict, which itself calls DetectConflicts, so this
                // method can run re-entrantly before CheckForConflict runs below.
                AttemptAutomaticConflictResolution();

                if (CheckForConflict() == false)
                    hasConflict = false;
            }

            HasConflicts = hasConflict;


            //visit each child
            foreach (MergeItem child in Coordinator.Items.Where(x => x.Key.Parent == Key).ToList())
                child.DetectConflicts();


            return hasConflict;
        }

        /// <summary>
        /// The base checks that the artifact belongs to this item and returns null; overrides may
        /// map it to an artifact of the parent item.
        /// </summary>
        public virtual MergeItemArtifact GetParentArtifact(MergeItemArtifact artifact)
        {
            if (artifact == null) throw new ArgumentNullException("artifact");
            if (GetAllArtifacts().Contains(artifact) == false)
                throw new ArgumentException("artifact doesn't belong to this merge item", "artifact");

            return null;
        }

        /// <summary>
        /// Single throws unless exactly one coordinator item has a key equal to Key.Parent.
        /// </summary>
        protected MergeItem GetParentMergeItem() => Coordinator.Items.Single(x => x.Key == Key.Parent);

        protected abstract MergeItemKey GenerateKey(IHasUniqueId named);

        internal virtual void MergeCompleted()
        {
        }

        internal virtual void ArtifactCreated(MergeItemArtifact artifact) { }

        [Obfuscation(Exclude = true)]
        protected internal abstract void Remove(TableauFile workbook, object objectToRemove);

        public override string ToString() => Key.ToString();
    }
}

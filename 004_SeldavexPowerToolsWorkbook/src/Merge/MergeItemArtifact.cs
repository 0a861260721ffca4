using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.Merge
{
    /// <summary>
    /// Represents a single thing on a workbook that may be in conflict with merge items with the same <see cref="MergeItemKey"/>.
    /// <para>This object is used when implementing the <see cref="IMergeObserver"/>.</para>
    /// </summary>
    public class MergeItemArtifact
    {
        private readonly MergeItem _group;
        private string _destinationName;

        public MergeItem MergeItem { get { return _group; } }
        public IHasUniqueId MergeObject { get; }
        public IHasUniqueId ArtifactObject { get; internal set; }
        internal ConflictBusterOption RenameConflictBusterOption { get; set; }

        /// <summary>
        /// Gets the <see cref="ConflictResolution"/> performed by the user if the <see cref="MergeItem"/> has conflicts. When <see cref="MergeItem.HasConflicts"/> is <c>false</c> this value is always <see cref="ConflictResolution.None"/>.
        /// </summary>
        public ConflictResolution ConflictResolution { get; private set; }
        public bool IsTarget { get; }
        public TableauFile Workbook { get; }
        /// <summary>
        /// Rejects a name held by any other artifact of the same Type, or already present in the
        /// destination.
        /// </summary>
        public string DestinationName { get { return _destinationName; }
            set { 
                if(IsDestinationNameUnique(value) == false)
                    throw new Exception("destination name must produce a unique name after merging");

                _destinationName = value;
            }
        }

        /// <summary>
        /// <para>True when this artifact is not destroyed as a result of the merge.</para>
        /// <para>If <see cref="ConflictResolution"/> is <see cref="ConflictResolution.Exclude"/> this value is <c>false</c>.</para>
        /// </summary>
        public bool IsIncludedInMerge
        {
            get
            {
                // Only Exclude removes the artifact. Rename and None both keep it.
                if (ConflictResolution == ConflictResolution.Exclude)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Determines whether this artifact is target and will be destroyed when a merge is performed.
        /// </summary>
        public bool WillBeOverwritten
        {
            get
            {
                // A target is overwritten only when it is excluded and at least one source still
                // lands under the key name at None.
                if (IsTarget == false) return false;

                // If the target will be renamed then we obviously not going to overwrite anything
                if (ConflictResolution == ConflictResolution.Rename) return false;

                if (ConflictResolution == ConflictResolution.Exclude)
                    return MergeItem.Sources.Any(x => x.ConflictResolution == ConflictResolution.None);

                return false;
            }
        }

        public bool IsUnresolved
        {
            get
            {
                if (MergeItem.HasConflicts == false) return false;

                switch (ConflictResolution)
                {
                    case ConflictResolution.Exclude:
                        // An excluded source counts as settled. An excluded target stays
                        // unresolved while no source at None takes its place.
                        if (IsTarget == false) return false;

                        // if the target is excluded and every merge candidate was excluded or renamed, then the user needs to make a decision
                        return MergeItem.Sources.All(x => x.ConflictResolution != ConflictResolution.None);

                    case ConflictResolution.Rename:
                        return false;

                    case ConflictResolution.None:
                        // if there's more than one thing selected to be merged then we needs to know which one to actually keep
                        return MergeItem.GetAllArtifacts().Count(x => x.ConflictResolution == ConflictResolution.None) > 1;

                    default:
                        return false;
                }
            }
        }

        internal MergeItemArtifact(IHasUniqueId artifact, TableauFile workbook, MergeItem group, bool isTarget)
        {
            MergeObject = Guard.AgainstNull(artifact, "artifact");
            Workbook = Guard.AgainstNull(workbook, "workbook");
            _group = Guard.AgainstNull(group, "group");
            IsTarget = isTarget;
            // Starts as the key name. Only a Rename changes it.
            _destinationName = _group.Key.Name;
            RenameConflictBusterOption = ConflictBusterOption.None;
        }

        public bool IsDestinationNameUnique(string destinationName)
        {
            // Uniqueness spans all items of the same Type, not just this key. The comparison is
            // ordinal, so names that differ only by case count as distinct.
            foreach (MergeItem item in _group.Coordinator.Items.Where(x => x.Key.Type == _group.Key.Type))
            {
                foreach (MergeItemArtifact artifact in item.GetAllArtifacts())
                {
                    if (artifact == this) continue;
                    if (string.Equals(destinationName, artifact.DestinationName, StringComparison.Ordinal))
                        return false;
                }
            }

            // Names already present in the destination workbook also count as taken.
            if (_group.WorkbookHasName(_group.Coordinator.Destination, destinationName))
                return false;

            return true;
        }

        /// <summary>
        /// Specify the solution to a conflict for this artifact. Requesting a conflict to be resolved may have an impact on the resolution of conflicts for other artifacts.
        /// </summary>
        /// <param name="newDestinationName">Optional. Assume to create a unique name if this value is <c>null</c>.</param>
        public void ResolveConflict(ConflictResolution resolution, string newDestinationName = null)
        {
            //bump a clearing a resolution to the appropriate method
            if (resolution == ConflictResolution.None)
            {
                Logger.Information("User cleared conflict resolution. [Type: {0}, Key: {1}, Workbook: {2}]", _group.Key.Type, _group.Key.Name, _group.Coordinator.GetWorkbookMergeLogLabel(Workbook));
                ClearConflictResolution();
                return;
            }

            if (resolution == ConflictResolution.Rename)
            {
                DestinationName = newDestinationName ?? GenerateUniqueDestinationName();
            }

            ConflictResolution = resolution;

            // if the name was previously changed due to a rename, but now it's not a rename, then we need to reset the name
            if (resolution != ConflictResolution.Rename && string.Equals(DestinationName, _group.Key.Name, StringComparison.Ordinal) == false)
            {
                // this branch means we were previously renamed, but now we're something else and we need to reset the name
                _destinationName = _group.Key.Name;
            }

            string newName = resolution == ConflictResolution.Rename ? ", New Name: " + _destinationName : string.Empty;
            Logger.Information("User resolved conflict. [Type: {0}, Key: {1}, Workbook: {2}, Resolution: {3}{4}]", _group.Key.Type, _group.Key.Name, _group.Coordinator.GetWorkbookMergeLogLabel(Workbook), resolution, newName);

            // bubble visiting the whole tree again
            _group.DetectConflicts();
        }

        public void ClearConflictResolution()
        {
            ClearConflictResolution(skipBubbling: false);
        }

        internal void ClearConflictResolution(bool skipBubbling)
        {
            ConflictResolution = ConflictResolution.None;
            // Writes the field directly, skipping the uniqueness check.
            _destinationName = _group.Key.Name;
            
            //bubble visiting the whole tree again
            if (skipBubbling == false)
                _group.DetectConflicts();
        }

        /// <summary>
        /// Generate a unique destination name based on the <see cref="DestinationName"/> value.
        /// </summary>
        /// <returns>The unique name generated.</returns>
        public string GenerateUniqueDestinationName()
        {
            // Starts from the current name and increments until the name is free, so the starting
            // name is never returned unchanged.
            string anotherName = DestinationName.IncrementConflictBuster(RenameConflictBusterOption);
            while (IsDestinationNameUnique(anotherName) == false)
            {
                anotherName = anotherName.IncrementConflictBuster(RenameConflictBusterOption);
            }

            return anotherName;
        }

        //this is used to repoint to objects that may have have situations where the current object is not defined but a dependency merge did occur
        internal IEnumerable<T> FindMergedObjectsFromSameWorkbook<T>()
        {
            // to be able to remap
            foreach (var mergeItemArtifact in FindMergedArtifactsFromSameWorkbook())
            {
                // Excluded or not-yet-copied artifacts have a null ArtifactObject and are skipped.
                if (mergeItemArtifact.ArtifactObject != null && mergeItemArtifact.ArtifactObject is T)
                    yield return (T)mergeItemArtifact.ArtifactObject;
            }
        }

        //this is used to repoint to objects that may have have situations where the current object is not defined but a dependency merge did occur
        internal IEnumerable<MergeItemArtifact> FindMergedArtifactsFromSameWorkbook()
        {
            // Scans every item in the coordinator. Workbooks are matched by reference, and
            // excluded artifacts are skipped.
            foreach (var otherMergeEvents in _group.Coordinator.Items)
            {
                foreach (MergeItemArtifact mergeEvent in otherMergeEvents.GetAllArtifacts())
                {
                    if (mergeEvent == this) continue;
                    if (mergeEvent.Workbook != Workbook) continue;
                    if (mergeEvent.IsIncludedInMerge == false) continue;

                    yield return mergeEvent;
                }
            }
        }

        public override string ToString()
        {
            string val = _group != null ? _group.ToString() : string.Empty;
            if (_destinationName != null)
                val += " -> " + _destinationName;

            return val;
        }
    }
}

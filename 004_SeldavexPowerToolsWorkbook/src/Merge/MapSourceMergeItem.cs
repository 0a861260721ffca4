/*
 * Merges map sources and treats a map source as internal when any of its artifacts is marked
 * internal. Such items are hidden. After the base automatic resolution runs, at most one of their
 * Copy-resolved sources is kept.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook;

namespace Seldavex.PowerTools.Workbook.Merge
{
    internal class MapSourceMergeItem : CopyableMergeItem<MapSource>
    {
        internal MapSourceMergeItem(MergeItemKey key, MergeCoordinator coordinator)
            : base(key, coordinator)
        { }

        /// <summary>
        /// Returns true as soon as one artifact's MergeObject has IsInternal set, and false when
        /// there are no artifacts.
        /// </summary>
        private bool IsInternalMapSource()
        {
            foreach (var source in this.GetAllArtifacts())
            {
                if(((MapSource)source.MergeObject).IsInternal == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Walks Sources in order and keeps only the first Copy resolution, and only when there is
        /// no Target. Every other Copy is changed to Exclude. Example: with Target null and sources
        /// resolved [Copy, Copy, Copy], the first stays Copy and the second and third become
        /// Exclude. With a non-null Target, all three become Exclude.
        /// </summary>
        private void HandleInternalAutomaticResolution()
        {
            bool isThisCopied = false;
            for (int i = 0; i < Sources.Count; i++)
            {
                var source = Sources[i];
                if (source.ConflictResolution == ConflictResolution.Copy)
                {
                    if (isThisCopied == false && Target == null)
                    {
                        isThisCopied = true;
                    }
                    else
                    {
                        source.ResolveConflict(ConflictResolution.Exclude, null);
                    }

                }
            }
        }

        protected internal override MergeItemKey GenerateKey(MapSource obj)
        {
            return new MergeItemKey(obj);
        }

        public override bool IsHidden
        {
            get
            {
                // Recomputed on every read, so it follows the artifacts' current IsInternal
                // values.
                return this.IsInternalMapSource();
            }
        }

        protected internal override void Remove(TableauFile workbook, MapSource objectToRemove)
        {
            workbook.MapSources.Remove(objectToRemove);
        }

        internal override bool WorkbookHasName(TableauFile destination, string name)
        {
            // A name counts as taken when the MapSources indexer returns a non-null entry for it.
            return destination.MapSources[name] != null;
        }

        protected override void AttemptAutomaticConflictResolution()
        {
            // Base resolution runs first, so any Copy resolutions it sets are then reduced to a
            // single copy for internal map sources.
            base.AttemptAutomaticConflictResolution();
            if (this.IsInternalMapSource())
            {
                this.HandleInternalAutomaticResolution();
            }
        }
    }
}

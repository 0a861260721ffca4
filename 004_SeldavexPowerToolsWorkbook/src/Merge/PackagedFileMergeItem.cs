/*
 * Merge item for packaged files: the destination is looked up by name for uniqueness, and removal
 * takes the file out of the workbook's packaged file collection.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.Merge
{
    internal class PackagedFileMergeItem : CopyableMergeItem<PackagedFile>
    {
        internal PackagedFileMergeItem(MergeItemKey key, MergeCoordinator coordinator) : base (key, coordinator) { }
        protected internal override MergeItemKey GenerateKey(PackagedFile obj) => new MergeItemKey(obj);

        internal override bool WorkbookHasName(TableauFile destination, string name)
        {
            // Counts as taken when the name indexer returns a non-null file.
            return destination.PackagedFiles[name] != null;
        }

        protected internal override void Remove(TableauFile workbook, PackagedFile objectToRemove)
        {
            workbook.PackagedFiles.Remove(objectToRemove);
        }
    }
}

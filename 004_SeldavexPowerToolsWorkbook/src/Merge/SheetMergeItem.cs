/*
 * Merge item for sheets, which copies dashboards, storyboards and worksheets through the generic
 * copier chosen by sheet type. After the merge it unhides any merged worksheet that is hidden but
 * appears on no dashboard, so a worksheet hidden for a dashboard in its source workbook does not
 * end up unreachable in the result.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

namespace Seldavex.PowerTools.Workbook.Merge
{
    [Obfuscation(Exclude = true)]
    internal class SheetMergeItem : MergeItem
    {
        /// <summary>
        /// Assumes the object is an ISheet; the cast throws otherwise.
        /// </summary>
        protected override MergeItemKey GenerateKey(IHasUniqueId named) => new MergeItemKey((ISheet)named);

        internal override bool WorkbookHasName(TableauFile destination, string name)
        {
            return destination.Sheets[name] != null;
        }

        internal SheetMergeItem(MergeItemKey key, MergeCoordinator coordinator) : base(key, coordinator) {}

        /// <summary>
        /// The sheet's runtime type must fit the generic argument chosen by its SheetType, since
        /// the generic copier casts MergeObject to that type.
        /// </summary>
        protected override IHasUniqueId CopyArtifact(TableauFile destination, MergeItemArtifact artifact)
        {
            Sheet sheet = artifact.MergeObject as Sheet;
            if (sheet == null)
                throw new System.InvalidOperationException("Must be a sheet");

            switch (sheet.SheetType)
            {
                case SheetType.Dashboard:
                    return CopyArtifact<Dashboard>(destination, artifact);
                case SheetType.Storyboard:
                    return CopyArtifact<Storyboard>(destination, artifact);
                case SheetType.Worksheet:
                    return CopyArtifact<Worksheet>(destination, artifact);
                default:
                    throw new System.InvalidOperationException("Sheet type not supported. Type: " + sheet.SheetType);
            }
        }

        internal override void MergeCompleted()
        {
            base.MergeCompleted();

            //we make sure that no unhidden worksheet results in hidden worksheets
            //if a hidden worksheet ends up on no dashboard, roll it back
            foreach (MergeItemArtifact mergeArtifact in GetAllArtifacts())
            {
                // ArtifactObject is null for artifacts that were not placed in the destination,
                // and those are skipped by the type check.
                Sheet sheet = mergeArtifact.ArtifactObject as Sheet;
                if (sheet != null && sheet.SheetType == SheetType.Worksheet)
                {
                    Worksheet worksheetArtifact = (Worksheet)mergeArtifact.ArtifactObject;
                    if (worksheetArtifact.IsHidden)
                    {
                        // A hidden worksheet with zero dashboards would otherwise be invisible in
                        // the merged workbook, so it is made visible.
                        if (worksheetArtifact.GetDashboards().Count() < 1)
                        {
                            worksheetArtifact.Unhide();
                        }
                    }
                }
            }
        }

        protected internal override void Remove(TableauFile workbook, object objectToRemove)
        {
            workbook.Sheets.Remove((Sheet)objectToRemove);
        }
    }
}

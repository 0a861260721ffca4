using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.Merge
{
    /// <summary>How a merge item whose name is already taken in the destination is handled.</summary>
    public enum ConflictResolution
    {
        [Display(Name = "None", Description = "Copy the item as it is; nothing in the destination has its name.")]
        None,
        [Display(Name = "Rename", Description = "Copy the item under a new, unused name.")]
        Rename,
        [Display(Name = "Exclude", Description = "Leave the item out of the merge.")]
        Exclude,
        [Display(Name = "Copy", Description = "Copy the item over the one of the same name in the destination.")]
        Copy,
    }

    /// <summary>The kind of workbook object a merge item stands for.</summary>
    public enum MergeItemType
    {
        DataSource,
        Column,
        Parameter,
        Sheet,
        Action,
        Shape,
        MapSource,
        PackagedFile,
    }
}

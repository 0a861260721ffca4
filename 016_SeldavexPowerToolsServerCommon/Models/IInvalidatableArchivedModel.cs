using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A stored row whose archived copies are out of date from the given time.
    /// </summary>
    public interface IInvalidatableArchivedModel
    {
        DateTime ArchiveInvalidatedTimestampUtc { get; set; }
    }
}

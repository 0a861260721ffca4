using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A model whose archived copy becomes stale when the row changes after archiving.
    /// </summary>
    public interface IInvalidatableArchivedModel
    {
        DateTime ArchiveInvalidatedTimestampUtc { get; set; }
    }
}

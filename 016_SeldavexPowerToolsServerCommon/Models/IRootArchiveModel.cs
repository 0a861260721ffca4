using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A stored row that is archived on its own, recording when.
    /// </summary>
    public interface IRootArchiveModel
    {
        long Id { get; }

        DateTime? ArchivedTimestampUtc { get; set; }
    }
}

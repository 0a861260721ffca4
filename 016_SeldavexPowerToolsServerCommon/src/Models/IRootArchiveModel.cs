using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A model selected for archiving by its own rows, stamped once archived.
    /// </summary>
    public interface IRootArchiveModel
    {
        long Id { get; }

        DateTime? ArchivedTimestampUtc { get; set; }
    }
}

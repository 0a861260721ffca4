using System;

namespace Seldavex.PowerTools.Install
{
    /// <summary>
    /// Keeps the id that identifies this installation.
    /// </summary>
    public interface IGuidInstallationIdManager
    {
        /// <summary>The stored installation id, first generated and stored when there is none.</summary>
        Guid GetOrGenerate();
    }
}

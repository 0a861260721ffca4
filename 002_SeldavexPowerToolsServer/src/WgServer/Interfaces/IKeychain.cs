using System.Collections.Generic;
using Seldavex.PowerTools.Server.WgServer.Interfaces.Connections;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Credentials embedded in published content, sent encrypted with the commit.
    /// </summary>
    public interface IKeychain
    {
        IEnumerable<IKeychainConnection> Connections();

        string BuildKeychainXml(bool maskSensitiveData);
    }
}

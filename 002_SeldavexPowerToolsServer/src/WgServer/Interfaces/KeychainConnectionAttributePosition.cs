using System;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Where a keychain attribute is written: on the connection element, as a value, or both.
    /// </summary>
    [Flags]
    public enum KeychainConnectionAttributePosition
    {
        None = 0,

        Connection = 1,

        Value = 2
    }
}

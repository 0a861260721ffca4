namespace Seldavex.PowerTools.Server.WgServer.Interfaces.Connections
{
    /// <summary>
    /// A top-level keychain connection.
    /// </summary>
    public interface IKeychainConnection : IBaseKeychainConnection
    {
    }
}

namespace Seldavex.PowerTools.Server.WgServer.Interfaces.Connections
{
    /// <summary>
    /// A connection nested in a federated keychain connection.
    /// </summary>
    public interface IFederatedKeychainConnection : IBaseKeychainConnection
    {
    }
}

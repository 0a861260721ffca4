namespace Seldavex.PowerTools.Server.WgServer.Interfaces.Connections
{
    public interface IFederatedKeychainConnection : IBaseKeychainConnection
    {
    }
}

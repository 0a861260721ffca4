/*
 * Connection meant to sit inside another connection's federated keychain. Its password goes only
 * in the value element, and its username is written on both elements.
 */
#nullable enable

using Seldavex.PowerTools.Server.WgServer.Interfaces.Connections;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces.Keychains
{
    public class FederatedKeychainConnection : BaseKeychainConnection, IFederatedKeychainConnection
    {
        public FederatedKeychainConnection()
        {
            SetAttributePosition(PASSWORD_KEY, KeychainConnectionAttributePosition.Value);
            SetAttributePosition(USERNAME_KEY, KeychainConnectionAttributePosition.Connection | KeychainConnectionAttributePosition.Value);
        }
    }
}

/*
 * Connection built from a username and password, with both placed in the value element. The
 * username setter first creates it at the Connection position and it is then moved; the password
 * placeholder already exists from the base constructor.
 */
#nullable enable

using Seldavex.PowerTools.Server.WgServer.Interfaces.Connections;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces.Keychains
{
    public class UsernamePasswordKeychainConnection : KeychainConnection
    {
        public UsernamePasswordKeychainConnection(string username, string password)
        {
            Username = username;
            Password = password;

            SetAttributePosition(PASSWORD_KEY, KeychainConnectionAttributePosition.Value);
            SetAttributePosition(USERNAME_KEY, KeychainConnectionAttributePosition.Value);
        }
    }
}

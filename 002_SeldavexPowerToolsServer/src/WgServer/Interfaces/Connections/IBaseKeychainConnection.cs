using System.Xml;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces.Connections
{
    /// <summary>
    /// A connection entry of a keychain: its attributes, written as one connection element.
    /// </summary>
    public interface IBaseKeychainConnection
    {
        void WriteConnectionElement(XmlWriter writer, bool maskSensitiveData);
    }
}

/*
 * Holds the name, value and position of one keychain attribute. Connections change Value and
 * Position in place on the stored instance.
 */
#nullable enable

namespace Seldavex.PowerTools.Server.WgServer.Interfaces.Keychains
{
    public sealed class KeychainConnectionAttribute
    {
        public string Name { get; }
        public string? Value { get; set; }
        public KeychainConnectionAttributePosition Position { get; set; }

        public KeychainConnectionAttribute(string name, string? value, KeychainConnectionAttributePosition position)
        {
            Name = name;
            Value = value;
            Position = position;
        }

        public override string ToString()
        {
            // For example, "port: 8080 at Connection".
            return $"{Name}: {Value} at {Position}";
        }
    }
}

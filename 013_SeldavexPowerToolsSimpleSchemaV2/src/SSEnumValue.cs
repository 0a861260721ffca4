using System;
using System.Xml;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// One allowed value of an enumerated <see cref="SSValue"/>, with an optional friendly alias.
    /// </summary>
    public class SSEnumValue
    {
        private const string VALUE_ATTR = "Value";
        private const string ALIAS_ATTR = "Alias";

        public SSEnumValue()
        {
        }

        public SSEnumValue(string value, string alias = null)
        {
            Value = value;
            Alias = alias;
        }

        public string Value { get; set; }

        public string Alias { get; set; }

        /// <summary>
        /// Reads the attributes of the Enum element the reader is on.
        /// </summary>
        internal void Deserialize(XmlReader reader)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            Value = reader.GetAttribute(VALUE_ATTR) ?? String.Empty;
            Alias = reader.GetAttribute(ALIAS_ATTR);
        }

        /// <summary>
        /// Writes attributes onto the Enum element the caller has started.
        /// </summary>
        internal void Serialize(XmlWriter writer)
        {
            if (writer == null) throw new ArgumentNullException(nameof(writer));

            writer.WriteAttributeString(VALUE_ATTR, Value ?? String.Empty);
            if (!String.IsNullOrEmpty(Alias)) writer.WriteAttributeString(ALIAS_ATTR, Alias);
        }

        public SSEnumValue Clone()
        {
            return new SSEnumValue(Value, Alias);
        }

        public override string ToString()
        {
            return String.IsNullOrEmpty(Alias) ? Value : Value + " (" + Alias + ")";
        }
    }
}

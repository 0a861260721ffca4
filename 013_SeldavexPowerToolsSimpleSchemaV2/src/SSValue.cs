/*
 * Reads and writes an SSValue as XML attributes plus one Enum child element per enum value.
 * Deserialize expects the reader on the owning element, and Serialize writes into an element the
 * caller has already started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public partial class SSValue
    {
        /// <summary>
        /// Whether two enum values count as the same member is decided by SSEnumValueComparer.
        /// </summary>
        public ISet<SSEnumValue> EnumValues { get; } = new HashSet<SSEnumValue>(SSEnumValueComparer.Default);

        private const string DATA_TYPE_ATTR = "DataType";
        private const string OPTIONAL_ATTR = "Optional";
        private const string BOOL_TRUE_VALUE_ATTR = "BoolTrueValue";
        private const string BOOL_FALSE_VALUE_ATTR = "BoolFalseValue";

        private const string ENUM_EL = "Enum";

        internal void Deserialize(XmlReader reader)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            // DataType is read first because its setter resets IsOptional and the boolean
            // spellings; reading it later would wipe the values just loaded. A missing attribute
            // gives default(SSDataType).
            DataType = reader.GetEnum<SSDataType>(DATA_TYPE_ATTR);
            IsOptional = reader.GetBoolAttribute(OPTIONAL_ATTR);
            BoolTrueValue = reader.GetAttribute(BOOL_TRUE_VALUE_ATTR);
            BoolFalseValue = reader.GetAttribute(BOOL_FALSE_VALUE_ATTR);

            reader.ReadChildElements(subReader =>
            {
                if (subReader.LocalName == ENUM_EL)
                {
                    var enumValue = new SSEnumValue();
                    enumValue.Deserialize(subReader);
                    EnumValues.Add(enumValue);
                }
                else throw subReader.UnsupportedElementException();
            });
        }

        internal void Serialize(XmlWriter writer)
        {
            if (writer == null) throw new ArgumentNullException(nameof(writer));

            writer.WriteAttributeString(DATA_TYPE_ATTR, DataType.ToString());
            // Defaults are omitted: Optional appears only when true and the spellings only when
            // non-empty, and Deserialize reads them back as false and empty.
            if (IsOptional) writer.WriteAttributeString(OPTIONAL_ATTR, XmlConvert.ToString(IsOptional));
            if (!String.IsNullOrEmpty(BoolTrueValue)) writer.WriteAttributeString(BOOL_TRUE_VALUE_ATTR, BoolTrueValue);
            if (!String.IsNullOrEmpty(BoolFalseValue)) writer.WriteAttributeString(BOOL_FALSE_VALUE_ATTR, BoolFalseValue);

            // Sorting with the set's own comparer keeps the output order independent of insertion
            // order.
            foreach (var enumValue in EnumValues.ExceptNulls().OrderBy(x => x, SSEnumValueComparer.Default))
            {
                writer.WriteStartElement(ENUM_EL);
                enumValue.Serialize(writer);
                writer.WriteEndElement();
            }
        }
    }
}

/*
 * Wraps a set of metadata records for one connection field and derives the field's name, caption,
 * data type and role from them on each read. The name comes from the first record that has a
 * non-null local name, and the type from the first local type that parses to a known value. Two
 * instances are equal when they hold equal records in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.DataConnection;
using static Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class ConnectionFieldMetadata : IConnectionFieldMetadata, IFieldInfo
    {
        public ConnectionFieldMetadata(IEnumerable<MetadataRecordLocalType> metadataRecordFfsXmlSet, IDataSource dataSource)
        {
            // The records are copied into an array because every property loops over them again.
            this.Raw = metadataRecordFfsXmlSet.ToArray();
            this.DataSource = dataSource;
        }

        public static string DefaultLocalName(IEnumerable<MetadataRecordLocalType> metadataRecordFfsXmlSet)
        {
            // A null set yields null. Otherwise the first record with a usable name wins. For
            // example, if record A has no local name and record B has "[Sales]", the result is
            // "[Sales]".
            if (metadataRecordFfsXmlSet is object)
            {
                foreach (var item in metadataRecordFfsXmlSet)
                {
                    var result = DefaultLocalName(item);
                    if (result is object)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        public static string DefaultLocalName(MetadataRecordLocalType metadata)
        {
            // Entries whose typed value is null are skipped, so a record counts as unnamed only if
            // all of its entries are null.
            if (metadata.LocalName != null)
            {
                foreach (var item in metadata.LocalName)
                {
                    var result = item.TypedValue;
                    if (result is object)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        public string Name
        {
            get
            {
                return DefaultLocalName(this.Raw);
            }
        }

        public string Caption
        {
            get
            {
                return Name.UnwrapSquareBrackets();
            }
        }

        public IDataSource DataSource { get; }

        public FieldRoleType DefaultRole
        {
            // The role is not stored. It is recomputed from DataType on every read, so it changes
            // whenever the records resolve to a different type.
            get { return FieldRoleTypeHelper.FromDataType(this.DataType); }
        }

        public FieldRoleType Role
        {
            get { return DefaultRole; }
        }
        public FieldDataType DataType
        {
            get
            {
                foreach (var r in Raw)
                {
                    foreach (var n in r.LocalType)
                    {
                        // Values that do not parse come back as Unknown and are passed over, so a
                        // later local type, or a later record, can still supply the type.
                        var t = n.TypedValue.ParseSeldavexValue<FieldDataType>(FieldDataType.Unknown);
                        if (t != FieldDataType.Unknown)
                            return t;
                    }
                }
                return FieldDataType.Unknown;
            }
        }
        public FieldType FieldType { get; }
        public bool IsHidden { get; }

        public IEnumerable<MetadataRecordLocalType> Raw { get; }

        public static bool operator ==(ConnectionFieldMetadata a, ConnectionFieldMetadata b)
        {
            if (object.ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;
            // This compares the records pairwise with their own Equals, so the same records in a
            // different order are not equal.
            return Enumerable.SequenceEqual(a.Raw, b.Raw);
        }

        public static bool operator !=(ConnectionFieldMetadata a, ConnectionFieldMetadata b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            // A null or a non-matching type gives a null cast, and because this is never null the
            // result is false.
            return (obj as ConnectionFieldMetadata) == this;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var h = (int)2027124281;
                foreach (var r in Raw)
                    h = h ^ r.GetHashCode();
                return h;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public string GetFolderName() => null;
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// A field can be backed by several column elements. Getters take the first usable value in Raw
    /// order, and setters write every column.
    /// </summary>
    public abstract class DataSourceFieldBase : IDataSourceField, IFieldInfo
    {
        public abstract FieldType FieldType { get; }
        protected DataSourceFieldBase(IEnumerable<Physical.Column> columnFfsXmlSet, IDataSource dataSource, IFormattedTextStringRenderer renderer)
        {
            // Copied to an array so every property walks the same columns.
            Raw = columnFfsXmlSet.ToArray();
            DataSource = dataSource;
            Comment = new ColumnComment(columnFfsXmlSet, renderer);
        }

        public IDataSource DataSource { get; }
        public IEnumerable<Physical.Column> Raw { get; }

        /// <summary>
        /// The name of the object.
        /// </summary>
        public string Name
        {
            get
            {
                foreach (var column in Raw)
                {
                    // Columns with an empty name are skipped. Null is returned when no column has
                    // a name, so ToString can return null as well.
                    var defaultValue = column.Name.DefaultNonEmptyValue();
                    if (defaultValue != null)
                    {
                        return defaultValue;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Null if it's not set in Tableau, which means it will use the field name display through the UI.
        /// </summary>
        public string Caption
        {
            get
            {
                foreach (var column in Raw)
                {
                    var displayCaption = column.GetDisplayCaption();
                    if (displayCaption != null)
                    {
                        return displayCaption;
                    }
                }

                return null;
            }

            set
            {
                foreach (var column in Raw)
                {
                    // Every column is written, so the caption read back is the one set here,
                    // whichever column comes first.
                    column.SetCaption(value);
                }
            }
        }

        /// <summary>
        /// True if Tableau has this data source set the field caption.
        /// </summary>
        public bool IsCaptionSet => Raw.Any(c => c.IsDisplayCaptionSet());

        /// <summary>
        /// The field comment text displayed in Tableau on this data source, or an empty text object if no comment has been set.
        /// </summary>
        public IFormattedText Comment { get; }

        public bool IsHidden
        {
            // One hidden column is enough to make the field hidden.
            get { return Raw.Any(c => c.IsHidden()); }

            set
            {
                foreach (var column in Raw)
                {
                    column.SetIsHidden(value);
                }
            }
        }

        /// <summary>
        /// The default role assigned to a field in a visualization, dimension or measure.
        /// </summary>
        public FieldRoleType DefaultRole
        {
            get
            {
                foreach (var column in Raw)
                {
                    var value = column.Role.DefaultParsableValue<FieldRoleType>();
                    if (value != null)
                    {
                        return (FieldRoleType)value;
                    }
                }

                // Unknown when no column has a role that parses as a FieldRoleType.
                return FieldRoleType.Unknown;
            }
        }

        /// <summary>
        /// The default role assigned to the object. 
        /// </summary>
        public FieldRoleType Role
        {
            get
            {
                foreach (var column in Raw)
                {
                    // A parsable value on any column wins over DefaultRole. The fallback applies
                    // only when none parses.
                    var roleTypeNullable = column.DefaultRole.DefaultParsableValue<FieldRoleType>();
                    if (roleTypeNullable != null)
                    {
                        return (FieldRoleType)roleTypeNullable;
                    }
                }

                // if it's not override by override role setting, then it will use the same value as default role
                return DefaultRole;
            }
        }
        
        /// <summary>
        /// Whether the user has changed the data type.
        /// </summary>
        public bool DataTypeCustomized =>
            Raw.Any(c => c.DataTypeCustomized.NonEmptyAttributeValues().Any(v => v == true));

        /// <summary>
        /// The data type of the default field.
        /// </summary>
        public FieldDataType DataType
        {
            get
            {
                foreach (var column in Raw)
                {
                    var defaultValue = column.DataType.DefaultParsableValue<FieldDataType>();
                    if (defaultValue != null)
                    {
                        return ((FieldDataType) defaultValue);
                    }
                }

                // Unknown when no column's data type parses.
                return FieldDataType.Unknown;
            }
        }

        /// <summary>
        /// Returns the first folder name set on the field, or null if none is set.
        /// </summary>
        public string GetFolderName()
        {
            foreach (var column in Raw)
            {
                // The first column with a folder wins, and folders on later columns are ignored.
                var folderName = column.GetFolderName();
                if (folderName != null)
                {
                    return folderName;
                }
            }

            return null;
        }

        public static bool operator ==(DataSourceFieldBase a, DataSourceFieldBase b)
        {
            // ReSharper disable once SuspiciousEqualityCheck
            if (ReferenceEquals(a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;
            // Order matters, so the same columns listed in a different order make the fields
            // unequal.
            return a.Raw.SequenceEqual(b.Raw);
        }

        public static bool operator !=(DataSourceFieldBase a, DataSourceFieldBase b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            var other = obj as DataSourceFieldBase;
            // FieldType is not compared, so two subclasses with the same columns compare equal.
            return other == this;
        }

        public override int GetHashCode()
        {
            var hash = 2027124281;

            foreach (var ffsXml in Raw)
            {
                // XOR ignores order, unlike the equality check, and matching pairs of hashes
                // cancel each other out.
                hash = hash ^ ffsXml.GetHashCode();
            }

            return hash;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

/*
 * Represents a column reference of one or two parts parsed by MultipartIdentifier, exposing data
 * source name, column name, quoting and suffix. Values are immutable: each Replace method returns
 * a new reference built from the current parts when the target name matches case-sensitively, and
 * otherwise returns the same value. Equality, hashing and ToString all go through the stored
 * parsed identifier, while ColumnReferenceNameComparer offers a comparison by names alone.
 */
using System;

namespace Seldavex.PowerTools.Workbook
{
    public partial struct ColumnReferenceString
    {
        /// <summary>
        /// Being default, Empty has null names and a null _id, unlike a failed parse, which leaves
        /// empty strings and an empty identifier.
        /// </summary>
        public static ColumnReferenceString Empty = default;

        private readonly MultipartIdentifier _id;

        public ColumnReferenceString(string input, bool allowCaptionReference = false)
        {
            // Struct constructors must assign every field before returning; resetting to default
            // covers those not set below.
            this = default;
            AllowCaptionReference = allowCaptionReference;
            DataSourceName = ColumnName = Suffix = string.Empty;

            // Only one or two parts are accepted; a failed parse or three or more parts leave
            // ColumnName empty, so IsValid is false.
            if (MultipartIdentifier.TryParse(input, out MultipartIdentifier id) && id.Parts.Count > 0 && id.Parts.Count <= 2)
            {
                _id = id;
                IsQuoted = id.IsQuoted;
                Suffix = id.Suffix;
                HasSuffix = id.HasSuffix;

                // A single part is the column name with no data source; with two parts, the first
                // names the data source and the second the column.
                if (id.Parts.Count == 1)
                {
                    ColumnName = id.Parts[0].Name;
                    DataSourceName = string.Empty;
                    return;
                }

                if (id.Parts.Count == 2)
                {
                    DataSourceName = id.Parts[0].Name;
                    ColumnName = id.Parts[1].Name;
                    return;
                }
            }
            else
            {
                // Gives every string-parsed value a non-null _id, so only default values reach the
                // null branches of ToString and GetHashCode.
                _id = new MultipartIdentifier(Array.Empty<MultipartIdentifier.Part>());
            }
        }

        public ColumnReferenceString(string dataSourceName, string columnName, bool allowCaptionReference = false)
            : this(dataSourceName, columnName, false, null, false, allowCaptionReference)
        {
        }

        public string DataSourceName { get; }

        public string ColumnName { get; }

        public bool IsQuoted { get; }

        public string Suffix { get; }

        public bool HasSuffix { get; }

        public bool AllowCaptionReference { get; }

        /// <summary>
        /// Case-sensitive: only a data source part exactly equal to "Parameters" marks a parameter.
        /// </summary>
        public bool IsParameter => "Parameters".Equals(DataSourceName, StringComparison.Ordinal);

        /// <summary>
        /// Validity depends on the column name alone; the data source part may be empty.
        /// </summary>
        public bool IsValid => ColumnName.ContainsVisibleCharacters();

        /// <summary>
        /// Static helper method to rename a datasource reference to a new name
        /// </summary>
        public static string ReplaceDataSourceName(string input, string findDataSourceName, string newDataSourceName)
        {
            // Null and empty inputs pass straight through without parsing.
            if (input == null)
            {
                return null;
            }

            if (input == string.Empty)
            {
                return string.Empty;
            }

            var fields = new ColumnReferenceString(input, false);

            // Unparseable input is returned as given rather than as the output of a failed parse.
            if (!fields.IsValid)
            {
                return input;
            }

            return fields.ReplaceDataSourceName(findDataSourceName, newDataSourceName).ToString();
        }

        /// <summary>
        /// Static helper method to rename a parameter reference to a new name
        /// </summary>
        public static string ReplaceParameterName(string input, string findParameterName, string newParameterName)
        {
            if (input == null)
            {
                return null;
            }

            if (input == string.Empty)
            {
                return string.Empty;
            }

            var fields = new ColumnReferenceString(input, false);
            // References outside "Parameters" come back untouched.
            if (!fields.IsValid || !fields.IsParameter)
            {
                return input;
            }

            return fields.ReplaceParameterName(findParameterName, newParameterName).ToString();
        }

        /// <summary>
        /// Doubles each closing bracket, so "a]b" becomes "a]]b"; every other character is kept.
        /// </summary>
        public static string EncodeName(string input) => input.Replace(@"]", @"]]", StringComparison.Ordinal);

        public override string ToString()
        {
            // A default value has no identifier and prints as an empty string.
            if (_id != null)
            {
                return _id.ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// With compareTargetOnly, two references with the same names but different quoting or
        /// suffix count as equal.
        /// </summary>
        public bool Equals(ColumnReferenceString other, bool compareTargetOnly)
        {
            if (compareTargetOnly)
            {
                return ColumnReferenceNameComparer.Instance.Equals(this, other);
            }

            return Equals(other);
        }

        public bool Equals(ColumnReferenceString other) => this == other;

        public override bool Equals(object obj) => obj is ColumnReferenceString && this == (ColumnReferenceString)obj;

        /// <summary>
        /// Default values hash to 0, matching the fact that two defaults are equal.
        /// </summary>
        public override int GetHashCode() => _id?.GetHashCode() ?? 0;

        /// <summary>
        /// Compares the stored MultipartIdentifier values with ==, so two default values, both with
        /// null identifiers, are equal.
        /// </summary>
        public static bool operator ==(ColumnReferenceString x, ColumnReferenceString y) => x._id == y._id;

        public static bool operator !=(ColumnReferenceString x, ColumnReferenceString y) => !(x == y);

        public ColumnReferenceString ReplaceDataSourceName(string findDataSourceName, string newDataSourceName)
        {
            if (IsValid)
            {
                // Invalid references and non-matching names return this unchanged.
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(DataSourceName, findDataSourceName))
                {
                    // Only the data source changes; column name, quoting, suffix and caption flag
                    // carry over.
                    return new ColumnReferenceString(newDataSourceName, ColumnName, IsQuoted, Suffix, _id.HasSuffix, AllowCaptionReference);
                }
            }

            return this;
        }

        public ColumnReferenceString ReplaceParameterName(string findParameterName, string newParameterName)
        {
            // Applies only to Parameters references, while ReplaceColumnName excludes them, so a
            // rename never touches both kinds.
            if (IsValid && IsParameter)
            {
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(ColumnName, findParameterName))
                {
                    return new ColumnReferenceString(DataSourceName, newParameterName, IsQuoted, Suffix, _id.HasSuffix, AllowCaptionReference);
                }
            }

            return this;
        }

        public ColumnReferenceString ReplaceColumnName(string findColumnName, string newColumnName)
        {
            if (IsValid && !IsParameter)
            {
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(ColumnName, findColumnName))
                {
                    return new ColumnReferenceString(DataSourceName, newColumnName, IsQuoted, Suffix, _id.HasSuffix, AllowCaptionReference);
                }
            }

            return this;
        }

        internal DataSourceReferenceString ToDataSourceReferenceString()
        {
            // A one-part reference has an empty data source and cannot be converted.
            if (DataSourceName == string.Empty)
            {
                throw new InvalidOperationException("Missing data source name");
            }

            return new DataSourceReferenceString(this.DataSourceName,
                                          this.ColumnName,
                                          this.IsQuoted,
                                          this.Suffix,
                                          this.HasSuffix);
        }

        /// <summary>
        /// Produces a two-part reference in "Parameters", so IsParameter is true for the result.
        /// </summary>
        internal static ColumnReferenceString Parameter( string parameterName) => new ColumnReferenceString("Parameters", parameterName, false);

        internal static ColumnReferenceString Column(string columnName, bool allowCaptionReference = false)
        {
            // Unlike the parsing constructor, which accepts any input, this factory rejects a null
            // or empty name up front.
            if (String.IsNullOrEmpty(columnName))
            {
                throw new ArgumentException("Must not be null or empty", nameof(columnName));
            }
            return new ColumnReferenceString(string.Empty, columnName, false, string.Empty, false, allowCaptionReference);
        }
    }
}

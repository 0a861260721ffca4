/*
 * Holds a data source reference of one or two parts (a data source name and an optional column
 * name) and can swap its data source name while keeping its column, quoting and suffix. Parsed or
 * built values are stored both as separate fields and as the MultipartIdentifier `_id`. `_id`
 * alone drives text output, equality and hashing. The other members read the separate fields.
 * Every replacement goes through the private constructor, so a new data source name is checked
 * again for visible characters.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
   /// <remarks>
   /// ** Immutable type **
   ///    
   /// All instances members return copies of this instead of 
   /// re-initializing/modifying this in-place.
   /// </remarks>
   internal struct DataSourceReferenceString
   {
      /// <summary>
      /// Default value with every field unset, so `_id` is unset and ToString gives an empty
      /// string.
      /// </summary>
      public static DataSourceReferenceString Empty;

      private readonly MultipartIdentifier _id;
      private readonly string _dataSourceName;
      private readonly string _columnName;
      private readonly bool _isQuoted;
      private readonly string _suffix;
      private readonly bool _hasSuffix;
      /// <summary>
      /// True only when a column part existed but had no visible characters; it makes a rebuilt
      /// reference keep that blank column part instead of dropping it.
      /// </summary>
      private readonly bool _keepEmptyColumnName;

      public DataSourceReferenceString(string input):this()
      {
         MultipartIdentifier id;
         // Only one or two parts are accepted; a parse failure, zero parts or three or more parts
         // all fall to the invalid branch.
         if (MultipartIdentifier.TryParse(input, out id) && id.Parts.Count > 0 && id.Parts.Count <= 2)
         {
            _id = id;
            _isQuoted = id.IsQuoted;
            _suffix = id.Suffix;
            _hasSuffix = id.HasSuffix;
            if (id.Parts.Count == 1)
            {
               _dataSourceName = id.Parts[0].Name;
               _columnName = string.Empty;
            }
            else if (id.Parts.Count == 2)
            {
               _dataSourceName = id.Parts[0].Name;
               _columnName = id.Parts[1].Name;

               // A blank second part is remembered so that ReplaceDataSourceName can later write
               // it back out.
               if (!_columnName.ContainsVisibleCharacters())
                  _keepEmptyColumnName = true;
            }
         }
         else
         {
            // The input is invalid.
            _columnName = string.Empty;
            // An empty data source name makes IsValid false; `_id` is left unassigned here.
            _dataSourceName = string.Empty;
            _isQuoted = false;
            _suffix = string.Empty;
            _hasSuffix = false;
         }
      }

      /// <summary>
      /// Constructs a reference from legal data source and column name strings.
      /// </summary>
      /// <remarks>
      /// The columnName may be null or white space if the reference is used 
      /// to describe a field in a calculation. 
      /// </remarks>
      internal DataSourceReferenceString(string dataSourceName, string columnName, bool quoted, string suffix, bool hasSuffix)
         : this(dataSourceName, columnName, quoted, suffix, hasSuffix, false)
      {
      }

      private DataSourceReferenceString(string dataSourceName, string columnName, bool quoted, string suffix, bool hasSuffix, bool keepEmptyColumnName)
         : this()
      {
         // A null, empty or white-space data source name throws, including one passed as the new
         // name to ReplaceDataSourceName.
         if (!dataSourceName.ContainsVisibleCharacters())
         {
            throw new ArgumentException("dataSourceName must contain visible characters", "dataSourceName");
         }

         if (!quoted && !string.IsNullOrEmpty(suffix))
         {
            throw new ArgumentException("suffix is only supported by quoted references", "suffix");
         }

         var parts = new List<MultipartIdentifier.Part>(2);
         parts.Add(new MultipartIdentifier.Part(dataSourceName, null));
         _dataSourceName = dataSourceName;

         // Without the keep flag, a blank column adds no second part, so the reference renders as
         // the data source alone and ColumnName is empty.
         if (keepEmptyColumnName || columnName.ContainsVisibleCharacters())
         {
            parts.Add(new MultipartIdentifier.Part(columnName, null));
            _columnName = columnName;
         }
         else
         {
            _columnName = string.Empty;
         }

         _isQuoted = quoted;
         // The suffix field is normalized to empty whenever hasSuffix is false, while `_id` gets
         // null in that case.
         _suffix = hasSuffix ? (suffix ?? string.Empty) : string.Empty;
         _hasSuffix = hasSuffix;
         _keepEmptyColumnName = keepEmptyColumnName;

         _id = new MultipartIdentifier(quoted, hasSuffix ? suffix : null, parts.ToArray());
      }



      /// <summary>
      /// Gets the unquoted name of the data source.
      /// </summary>
      public string DataSourceName
      {
         get { return _dataSourceName; }
      }

      public string ColumnName
      {
         get { return _columnName; }
      }

      public bool IsValid
      {
         get { return _dataSourceName.ContainsVisibleCharacters(); }
      }

      public bool IsParameter
      {
         get
         {
            return "Parameters".Equals(this.DataSourceName, StringComparison.Ordinal);
         }
      }

      public bool IsQuoted
      {
         get { return _isQuoted; }
      }

      public string Suffix
      {
         get { return _suffix; }
      }

      public bool HasSuffix
      {
         get { return _hasSuffix; }
      }

      /// <summary>
      /// Null gives null, empty gives empty, and input that fails to parse or has no visible data
      /// source name comes back unchanged. If input parses to data source "Orders" and column
      /// "Amount", replacing "Orders" with "Sales" returns the text of a reference to "Sales" with
      /// column "Amount" and the same quoting and suffix.
      /// </summary>
      public static string ReplaceDataSourceName(string input, string findDataSourceName, string newDataSourceName)
      {
         if (input == null)
         {
            return null;
         }
         else if (input == string.Empty)
         {
            return string.Empty;
         }
         else
         {
            var dataSource = new DataSourceReferenceString(input);
            if (!dataSource.IsValid)
            {
               return input;
            }
            return dataSource.ReplaceDataSourceName(findDataSourceName, newDataSourceName).ToString();
         }
      }

      public DataSourceReferenceString ReplaceDataSourceName(string findDataSourceName, string newDataSourceName)
      {
         // Matching uses SeldavexConstants.CaseSensitiveStringComparer; an invalid reference or a
         // non-match returns this value unchanged.
         if (IsValid && SeldavexConstants.CaseSensitiveStringComparer.Equals(this.DataSourceName, findDataSourceName))
         {
            return new DataSourceReferenceString(newDataSourceName, this.ColumnName, _id.IsQuoted, _id.Suffix, _id.HasSuffix, _keepEmptyColumnName);
         }
         else
         {
            return this;
         }
      }

      public override string ToString()
      {
         return _id != null ? _id.ToString() : string.Empty;
      }

      public bool Equals(DataSourceReferenceString other)
      {
         return this == other;
      }

      public override bool Equals(object obj)
      {
         return (obj is DataSourceReferenceString) && this == (DataSourceReferenceString)obj;
      }

      public override int GetHashCode()
      {
         return (object)_id == null ? 0 : _id.GetHashCode();
      }

      public static bool operator ==(DataSourceReferenceString x, DataSourceReferenceString y)
      {
         // Equality depends only on `_id`; the separate fields are not compared.
         return x._id == y._id;
      }

      public static bool operator !=(DataSourceReferenceString x, DataSourceReferenceString y)
      {
         return !(x == y);
      }

      internal ColumnReferenceString ToColumnReferenceString()
      {
         // A blank column name kept from parsing is not empty, so it passes this check.
         if (this.ColumnName == string.Empty)
            throw new InvalidOperationException("Missing column name");
         return new ColumnReferenceString(this.DataSourceName, this.ColumnName, this.IsQuoted, this.Suffix, this.HasSuffix, false);
      }

      /// <summary>
      /// A white-space name passes this check but still throws in the constructor, which needs
      /// visible characters.
      /// </summary>
      internal static DataSourceReferenceString DataSource(string dataSourceName)
      {
         if (string.IsNullOrEmpty(dataSourceName))
            throw new ArgumentException("Must not be null or empty", "dataSourceName");
         return new DataSourceReferenceString(dataSourceName, string.Empty, false, string.Empty, false);
      }
   }
}

namespace Seldavex.PowerTools.Workbook.Connections;

using System;
using System.Collections.Generic;
using Relations;
using Physical;

/// <summary>
///   Represents a delimited text file connection in a workbook, along with file directory and
///   file component parts (such as column headers, delimiters).
/// </summary>
[SeldavexConnectionType("csv")]
public sealed class DelimitedTextFileConnection : DirectoryBasedConnection, ICustomSqlConnection, IPasswordProtectedConnection
{
    private readonly ICustomSqlConnection _customSql;

    internal DelimitedTextFileConnection(IRawDataSourceConnection xml) : base(xml)
    {
        // Checked before the custom SQL helper is created, because this connection type must not
        // be a named connection.
        AssertNotANamedConnection();
        _customSql = new CustomSqlConnectionHelper(this);
    }

    // For older TDS files with SQL stored *not* in the relations, we must rely on the helper class and
    // analyze a lot more difficult XML structrues. "Newer" text file connections with custom SQL store the SQL
    // in the relation element though.
    public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

    /// <summary>
    ///   Gets or sets the password.
    /// </summary>
    /// <value>The password.</value>
    public string? Password
    {
        get => RawPassword;
        set => RawPassword = value;
    }

    /// <summary>
    ///   Gets or sets the delimiting character used in the delimited file. Examples include csv (comma), txt (pipe), btf (tab).
    /// </summary>
    /// <value>The delimiter.</value>
    public string? FieldSeparator
    {
        get
        {
            foreach (DataConnection conn in Raw.Connections)
            {
                // The first non-empty separator across connections wins. The result is null when
                // none is set.
                string fieldSeparator = conn.Separator.DefaultNonEmptyValue();
                if (!string.IsNullOrEmpty(fieldSeparator))
                {
                    return fieldSeparator;
                }
            }
            return null;
        }
        set
        {
            // The separator must be exactly one character: "," is accepted, while "" and ";;"
            // throw. Valid values are written to every connection.
            if (value is null || value!.Length == 0)
            {
                throw new ArgumentException("value cannot be null or empty");
            }

            if (value.Length > 1)
            {
                throw new ArgumentException("value must be exactly 1 character long");
            }

            foreach (DataConnection conn in Raw.Connections)
            {
                conn.Separator.SetAllOrCreateSingle(value);
            }
        }
    }
}

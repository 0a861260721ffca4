/*
 * Holds a field reference string with its absolute flag, plus data source and field names that can
 * be set only while the path is valid. A data source name also requires an absolute path, and the
 * setters throw InvalidOperationException when these checks fail. ToString returns the stored path
 * unchanged, not a string rebuilt from the parts.
 */
using System;

namespace Seldavex.PowerTools.Workbook.V2;

internal struct FieldPath
{
    private readonly bool _valid;
    private readonly bool _absolute;
    private readonly string _path;

    private string _dataSourceName;
    private string _fieldName;

    private readonly string _suffix;

    public FieldPath(string path, bool absolute)
    {
        _valid = false;
        _absolute = absolute;
        _path = path;
        _dataSourceName = null;
        _fieldName = null;
        _suffix = null;
    }

    public readonly bool IsValid => _valid;

    public readonly bool IsAbsolute => _absolute;

    public readonly string Path => _path;

    /// <summary>
    /// Because FieldPath is a struct, setting this on a copy changes only that copy.
    /// </summary>
    public string DataSourceName
    {
        get => _dataSourceName;
        set
        {
            if (!IsValid)
                throw new InvalidOperationException("Cannot modify invalid path.");
            if (!IsAbsolute)
                throw new InvalidOperationException("Cannot add data source to relative path.");

            _dataSourceName = value;
        }
    }

    public string FieldName
    {
        get => _fieldName;
        set
        {
            if (!IsValid)
                throw new InvalidOperationException("Cannot modify invalid path.");

            _fieldName = value;
        }
    }

    public readonly string Suffix => _suffix;

    /// <summary>
    /// C# string equality is ordinal and case-sensitive, so a data source named "parameters" gives
    /// false.
    /// </summary>
    public bool IsParameter => _dataSourceName == "Parameters";

    public override string ToString() => Path;
}

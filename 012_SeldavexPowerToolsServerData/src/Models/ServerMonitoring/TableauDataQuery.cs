/*
 * Defines the TableauDataQuery entity, which holds query text, data source and protocol attribute
 * strings and a connection type name. A comparer over ITableauDataQueryAttributes sits alongside
 * it. The comparer looks only at EnvironmentId, QueryText and the two attribute strings, so two
 * queries with different Ids or connection types still count as equal. ConnectionType and
 * UsesDataExtract are both derived from ConnectionTypeName through ConnectionTypeHelper.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using System.Collections.Generic;


namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

/// <summary>
/// A "TableauDataQuery" represents a specific query done to a tableau server,
/// and might include attributes about that query.  Note that the same logical
/// query can connect to two different underlying datasources, and therefore cause 
/// to separate TableauDataQuery instances
/// </summary>
public class TableauDataQuery : Identifiable<long>, IInvalidatableArchivedModel, ITableauDataQueryAttributes
{
    public static SorterKey<TableauDataQuery, string> QueryTextSorter { get; }
        = new SorterKey<TableauDataQuery, string>(x => x.QueryText, nameof(TableauDataQuery.QueryText));

    public TableauDataQuery()
    { }

    /// <summary>
    /// ConnectionTypeName has a private setter, so within this class this constructor is the only
    /// place that assigns it.
    /// </summary>
    public TableauDataQuery(string connectionTypeName)
    {
        ConnectionTypeName = connectionTypeName;
    }

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public override long Id { get; set; }

    private ServerEnvironment _environment;
    /// <summary>
    /// Reading Environment before it is assigned or loaded throws UninitializedPropertyException
    /// rather than returning null.
    /// </summary>
    public ServerEnvironment Environment
    {
        get => _environment ?? throw new UninitializedPropertyException(nameof(Environment));
        set => _environment = value;
    }
    public int EnvironmentId { get; set; }

    public TableauDataQuerySummary Summary { get; set; }


    /// <summary>
    /// The empty-string default means a new instance never has a null QueryText, which matches the
    /// Required annotation.
    /// </summary>
    [Required]
    public string QueryText { get; set; } = string.Empty;

    private string? _dataSourceAttributes;
    public string? DataSourceAttributes
    {
        get => _dataSourceAttributes;
        set
        {
            if(_dataSourceAttributes != value)
            {
                _dataSourceAttributes = value;               
            }
        }
    }

    private string? _protocolAttributes;
    public string? ProtocolAttributes
    {
        get => _protocolAttributes;
        set
        {
            if (_protocolAttributes != value)
            {
               _protocolAttributes = value;
            }
        }
    }

    public DateTime ArchiveInvalidatedTimestampUtc { get; set; }

    /// <summary>
    /// Stores the "en-us" Microsoft Locale name corresponding to the
    /// ChannelFactory.Identifier enum
    /// </summary>
    public string? ConnectionTypeName { get; private set; }

    /// <summary>
    /// Not stored. The value is parsed from ConnectionTypeName on every read, and is null when the
    /// name is null, empty or whitespace.
    /// </summary>
    [NotMapped]
    public IDisplayableConnectionType? ConnectionType
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(ConnectionTypeName))
            {
                return ConnectionTypeHelper.ParseToken(ConnectionTypeName);
            }
            else
            {
                return null;
            }
        }
    }

    private DateTime _insertedAtUtc;

    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime InsertedAtUtc
    {
        get => _insertedAtUtc.EnsureUtcKind();
        set => _insertedAtUtc = value.EnsureUtcKind();
    }

    /// <summary>
    /// Note that some datasource connection types have the same identifier, but
    /// might refer to a live connection, versus a data extract.
    /// </summary>
    public bool? UsesDataExtract()
        => ConnectionTypeHelper.UsesDataExtract(this.ConnectionTypeName);

}

/// <summary>
/// Has a private constructor, so Instance is the only instance. It compares the identifying query
/// fields and ignores Id, which lets it match an in-memory query against a stored one.
/// </summary>
public class TableauDataQueryAttributesComparer : IEqualityComparer<ITableauDataQueryAttributes>
{
    public static TableauDataQueryAttributesComparer Instance { get; } = new TableauDataQueryAttributesComparer();

    private TableauDataQueryAttributesComparer()
    { }

    public bool Equals(ITableauDataQueryAttributes x, ITableauDataQueryAttributes y)
    {
        // ReferenceEquals also covers the case where both are null. If exactly one side is null,
        // the result is false.
        if (object.ReferenceEquals(x, y)) return true;
        else if (x == null) return false;
        else if (y == null) return false;
        else
        {
            return x.EnvironmentId == y.EnvironmentId
                && x.QueryText == y.QueryText
                && x.DataSourceAttributes == y.DataSourceAttributes
                && x.ProtocolAttributes == y.ProtocolAttributes;
        }
    }
    /// <summary>
    /// The hash combines the same four fields that Equals compares, so two objects that are equal
    /// always hash alike.
    /// </summary>
    public int GetHashCode(ITableauDataQueryAttributes obj)
        => HashCode.Combine(obj.EnvironmentId,
            obj.QueryText,
            obj.DataSourceAttributes,
            obj.ProtocolAttributes);
}

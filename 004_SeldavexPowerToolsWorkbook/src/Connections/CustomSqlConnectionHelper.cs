/*
 * Gathers a connection's custom SQL queries from two places: "text" relations on the raw
 * connections, and "text" relations nested anywhere in the parent data source's object graph.
 * GetCustomSqlQueries runs both collectors and wraps each result as a query, relation-based
 * queries first. When the connection has named connections, both collectors keep only relations
 * tied to the selected named connection name.
 */
namespace Seldavex.PowerTools.Workbook.Connections;

using System;
using System.Collections.Generic;
using System.Linq;
using Relations;
using Physical;
using Physical.FeatureFlag;
using DataSourceLocalType = Physical.WorkbookDataSources.DataSourceLocalType;

/// <summary>
///   Implements custom SQL logic for connections having common custom SQL needs.
/// </summary>
internal sealed class CustomSqlConnectionHelper : ICustomSqlConnection
{
    /// <summary>
    /// Raw connection XML read by both collectors; assigned once in the constructor.
    /// </summary>
    private readonly IRawDataSourceConnection _connection;

    /// <summary>
    ///   Use the field set conveniently inside this common connection class.
    /// </summary>
    public CustomSqlConnectionHelper(Connection connection)
        : this(connection.Raw) { }

    public CustomSqlConnectionHelper(IRawDataSourceConnection xml) { _connection = xml; }

    public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries()
    {
        List<ICustomSqlQuery> queries = new();

        // Relations of type "text" stored on the connection
        IEnumerable<IEnumerable<DataConnectionRelation>> relationQueries = GetCustomSqlRelationGroups();
        // Each name group becomes one query, so relations that share a name across several
        // connections are merged into a single query.
        queries.AddRange(relationQueries.Select(rs => new CustomSqlQuery(rs)));

        // Relations of type "text" stored in the object graph
        IEnumerable<RelationGRelation> objectGraphRelations = GetCustomSqlObjectGraphRelations();
        queries.AddRange(objectGraphRelations.Select(rs => new CustomSqlObjectGraphQuery(rs)));

        return queries.ToArray();
    }

    private IEnumerable<IEnumerable<DataConnectionRelation>> GetCustomSqlRelationGroups()
    {
        // The type match here is case-sensitive, unlike the case-insensitive match in the
        // object-graph walk; grouping by name is ordinal.
        IEnumerable<IGrouping<string, DataConnectionRelation>> relationsGroups =
            _connection.Connections
                       .SelectMany(conn => conn.GetAllRelations()
                                               .Where(x => x.Type.ContainsValue("text", SeldavexConstants.CaseSensitiveStringComparer)))
                       .GroupBy(x => x.Name.DefaultNonEmptyValue(), StringComparer.Ordinal);

        // A whole group is kept if any one of its relations names the selected connection.
        if (!_connection.NamedConnections.IsNullOrEmpty())
        {
            // filter relation queries that belong to the selected named connection
            relationsGroups = relationsGroups.Where(g => g.Any(r => r.Connection.ContainsValue(_connection.NamedConnectionName, SeldavexConstants.CaseSensitiveStringComparer)));
        }

        return relationsGroups;
    }

    /// <summary>
    /// Depth-first walk that visits child relations and relations inside subquery clauses before
    /// the relation itself, so nested matches are added ahead of their parent.
    /// </summary>
    private void VisitObjectGraphCustomSQLRelations(RelationGRelation relation, List<RelationGRelation> relations)
    {
        foreach (RelationGRelation subRelation in relation.Relation)
        {
            VisitObjectGraphCustomSQLRelations(subRelation, relations);
        }

        foreach (RelationGRelation.SubqueryLocalType subquery in relation.Subquery)
        {
            foreach (RelationGRelation.SubqueryLocalType.ClauseLocalType clause in subquery.Clause)
            {
                foreach (RelationGRelation r in clause.Relation)
                {
                    VisitObjectGraphCustomSQLRelations(r, relations);
                }
            }
        }

        if (!relation.Type.ContainsValue("text", SeldavexConstants.CaseInsensitiveStringComparer))
        {
            return;
        }

        // With no named connections every text relation is kept; otherwise the relation's
        // connection name must match exactly (ordinal).
        if (_connection.NamedConnections.IsNullOrEmpty() || _connection.NamedConnectionName.Equals(relation.Connection.DefaultNonEmptyValue(), StringComparison.Ordinal))
        {
            relations.Add(relation);
        }
    }

    private IEnumerable<RelationGRelation> GetCustomSqlObjectGraphRelations()
    {
        List<RelationGRelation> sqlRelations = new();

        foreach (DataConnection conn in _connection.Connections)
        {
            // Connections without a parent data source add nothing.
            if (conn.GetParentDataSource() is not { } ds)
            {
                continue;
            }

            foreach (DataSourceLocalType.ObjectGraphLocalType og in ds.ObjectGraph)
            foreach (DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType o in og.Objects)
            foreach (DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType obj in o.Object)
            foreach (DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType properties in obj.Properties)
            foreach (RelationGRelation relation in properties.Relation)
            {
                // Each top-level relation under an object's properties starts its own recursive
                // walk into the shared result list.
                VisitObjectGraphCustomSQLRelations(relation, sqlRelations);
            }
        }

        return sqlRelations;
    }
}

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

#nullable enable

namespace Seldavex.PowerTools.Workbook.Connections.Relations;

/// <summary>
/// Gathers a connection's table relations as IConnectionRelation objects. It covers both the object
/// graph of each parent data source and the connection's own table relations. TRelation chooses how
/// the names are read: table only, or schema and table. When TRelation is exactly
/// SchemaPrefixConnectionRelation, object graph relations also get schema handling.
/// ReplaceQualifier builds on GetTables to rename table or schema components across all of them.
/// The QualifiedNamePattern passed in, or Default, is shared by every relation created.
/// </summary>
internal sealed class TableRelationHelper<TRelation> : RelationHelper, ITableSpecificConnection
    where TRelation : TableNameConnectionRelation
{
    private readonly QualifiedNamePattern _namingPattern;

    public TableRelationHelper(Connection connection) : this(connection.Raw)
    {
    }

    public TableRelationHelper(Connection connection, QualifiedNamePattern namingPattern) : this(connection.Raw, namingPattern)
    {
    }

    public TableRelationHelper(IRawDataSourceConnection connectionXml) : this(connectionXml, QualifiedNamePattern.Default)
    {
    }

    public TableRelationHelper(IRawDataSourceConnection connectionXml, QualifiedNamePattern namingPattern) : base(connectionXml)
    {
        _namingPattern = namingPattern;
    }

    public IEnumerable<string> GetTableNames()
    {
        // Only the connection's own table relations are read here, not the object graph, and
        // duplicate attribute values appear once.
        return GetAllTableRelations().SelectMany(rg => rg).SelectMany(r => r.Table).Select(t => t.Value).Distinct();
    }

    private void VisitObjectGraphRelations(RelationGRelation relation, bool hasSchemaPrefix, List<IConnectionRelation> relations)
    {
        foreach (var innerRelation in relation.Relation)
        {
            // Nested relations and subquery clauses are visited before the current relation, so
            // inner tables come before their parent in the list.
            VisitObjectGraphRelations(innerRelation, hasSchemaPrefix, relations);
        }
        foreach (var subQuery in relation.Subquery)
        {
            foreach (var subQueryClause in subQuery.Clause)
            {
                foreach (var innerRelation in subQueryClause.Relation)
                {
                    VisitObjectGraphRelations(innerRelation, hasSchemaPrefix, relations);
                }
            }
        }
        // The type check here is case-insensitive, while the check in GetAllTableRelations is
        // case-sensitive.
        if (!relation.Type.ContainsValue("table", SeldavexConstants.CaseInsensitiveStringComparer))
        {
            return;
        }
        // With no named connections, every table relation is kept. Otherwise the relation's
        // connection must equal the named connection exactly.
        if (Connection.NamedConnections.IsNullOrEmpty() || Connection.NamedConnectionName.Equals(relation.Connection.DefaultNonEmptyValue(), StringComparison.Ordinal))
        {
            if (hasSchemaPrefix)
            {
                relations.Add(new SchemaPrefixObjectGraphRelation(relation, _namingPattern));
                return;
            }
            relations.Add(new TableNameObjectGraphRelation(relation, _namingPattern));
        }
    }

    private IEnumerable<IConnectionRelation> GetObjectGraphTables()
    {
        var relations = new List<IConnectionRelation>();
        // A subclass of SchemaPrefixConnectionRelation does not count, because the types must be
        // equal.
        var hasSchemaPrefix = typeof(TRelation) == typeof(SchemaPrefixConnectionRelation);
        foreach (var connection in Connection.Connections)
        {
            var ds = connection.GetParentDataSource();
            // Connections without a parent data source add no object graph relations.
            if (ds is null) continue;
            foreach (var graph in ds.ObjectGraph)
            {
                foreach (var relationObjects in graph.Objects)
                {
                    foreach (var propertyObject in relationObjects.Object)
                    {
                        foreach (var property in propertyObject.Properties)
                        {
                            foreach (var relation in property.Relation)
                            {
                                VisitObjectGraphRelations(relation, hasSchemaPrefix, relations);
                            }
                        }
                    }
                }
            }
        }
        return relations;
    }

    public IConnectionRelation[] GetTables()
    {
        var relations = new List<IConnectionRelation>();
        // Object graph relations come first in the result, then one TRelation for each group of
        // relations sharing a name.
        relations.AddRange(GetObjectGraphTables());
        relations.AddRange(GetAllTableRelations().Select(t =>
        {
            // TRelation must have a public constructor taking a connection and a relation
            // sequence. NamingPattern is set next because GetValues and SetValue use it.
            var relation = (TRelation) Activator.CreateInstance(typeof(TRelation), Connection, t)!;
            relation.NamingPattern = _namingPattern;
            return relation;
        }));
        return relations.ToArray();
    }

    public void ReplaceQualifier(RelationParts part,
        string? oldQualifier,
        string newQualifier,
        StringComparison comparison = StringComparison.OrdinalIgnoreCase)
    {
        foreach (var relation in GetTables())
        {
            foreach (var value in relation.GetValues())
            {
                if (part != value.Part) continue;
                // Only the first value of the requested part is looked at in each relation. If
                // oldQualifier is given and that value differs, the relation is skipped. A null
                // oldQualifier replaces the value in every relation that has the part.
                if (oldQualifier != null && !string.Equals(value.Value, oldQualifier, comparison)) break;
                relation.SetValue(part, newQualifier);
                break;
            }
        }
    }
}

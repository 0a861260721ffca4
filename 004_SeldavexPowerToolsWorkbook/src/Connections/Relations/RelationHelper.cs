/*
 * Base for helpers that collect a data source connection's table relations. The relations are
 * grouped by name and, when named connections exist, limited to those of the current named
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

#nullable enable

namespace Seldavex.PowerTools.Workbook.Connections.Relations;

internal abstract class RelationHelper
{
    protected readonly IRawDataSourceConnection Connection;

    public RelationHelper(IRawDataSourceConnection connectionXml)
    {
        Connection = connectionXml;
    }

    protected IEnumerable<IEnumerable<DataConnectionRelation>> GetAllTableRelations()
    {
        // Only relations whose Type contains "table" under the case-sensitive comparer are kept.
        // Each group gathers the relations that share a name across all inner connections.
        var relations = Connection.Connections.SelectMany(conn => conn.GetAllRelations().Where(x => x.Type.ContainsValue("table", SeldavexConstants.CaseSensitiveStringComparer))).GroupBy(x => x.Name.DefaultNonEmptyValue());
        if (!Connection.NamedConnections.IsNullOrEmpty())
        {
            // A group stays if any one of its relations belongs to the named connection. The query
            // is deferred, so it runs again on each enumeration.
            relations = relations.Where(rg => rg.Any(r => r.Connection.ContainsValue(Connection.NamedConnectionName, SeldavexConstants.CaseSensitiveStringComparer)));
        }
        return relations;
    }
}

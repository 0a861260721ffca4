/*
 * Builds a recursive SQL query that starts from the given container ids and follows
 * ParentContainerId links up to every ancestor. It then reads the rows into Result objects that
 * are linked to their parents. SetupDbCommand must run before Read, and the constructor removes
 * duplicate ids. The any(@containerIds) filter and the bigint array parameter are PostgreSQL
 * syntax, while table and column names are quoted through IQueryHelper.
 */
using System.Collections.Generic;
using Npgsql;
using NpgsqlTypes;
using System.Data;
using System.Data.Common;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories;

/// <summary>
///     The following will be joining from the leaf node up to the parent so that it will grab the entire hierarchy
/// </summary>
public class TableauContainerBreadcrumbHierarchyQuery : IDbQuery<List<TableauContainerBreadcrumbHierarchyQuery.Result>>
{
    public TableauContainerBreadcrumbHierarchyQuery(IQueryHelper helper, IEnumerable<long> containerIds)
    {
        _helper = helper;
        _containerIds = containerIds.Distinct().ToList();
    }

    private readonly IQueryHelper _helper;
    private readonly List<long> _containerIds;

    public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
    {
        var helper = _helper;
        // The id list is sent as one bigint array parameter, so any number of ids needs only a
        // single placeholder.
        cmd.Parameters.Add(new NpgsqlParameter("containerIds", NpgsqlDbType.Array | NpgsqlDbType.Bigint) { Value = _containerIds });
        // UNION, rather than UNION ALL, drops repeated rows. An ancestor shared by two requested
        // containers therefore appears once, and the recursion stops when no new parent rows are
        // found.
        cmd.CommandText = $@"
                    ;{helper.CteWithRecursiveKeyword()} containers AS
                    (
		                    SELECT *
                            FROM {helper.QuoteTable("TableauContainer")}
                            WHERE {helper.QuoteColumn("Id")} = any(@containerIds)
		                UNION
		                    SELECT {helper.QuoteTable("TableauContainer")}.*
                            FROM {helper.QuoteTable("TableauContainer")}
                                JOIN containers ON {helper.QuoteColumnWithPrefix("TableauContainer", "Id")} = {helper.QuoteColumnWithPrefix("containers", "ParentContainerId")}
                    )
                    SELECT {helper.QuoteColumnWithPrefix("containers",
            "Id")},
                           {helper.QuoteColumnWithPrefix("containers",
            "Name")},
                           {helper.QuoteColumnWithPrefix("containers",
            "Type")},
                           {helper.QuoteColumnWithPrefix("containers", "ParentContainerId")}
                    FROM containers";
    }

    public List<Result> Read(IDataReader reader)
    {
        // The rows are keyed by id so the second pass can look up parents. Add throws if an id
        // arrives twice.
        var results = new Dictionary<long, Result>();
        while (reader.Read())
        {
            var id = reader.GetInt64("Id");
            results.Add(id, new Result(id,
                reader.GetString("Name"),
                reader.GetNullableEnumValue<TableauContainerType>("Type"),
                reader.GetNullableInt64("ParentContainerId")));
        }

        // Example: for ids [7], where container 7 has parent 3 and container 3 has no parent, the
        // query returns rows 7 and 3, and 7.Parent is set to 3. Each parent row is brought in by
        // the recursive step, so the dictionary lookup finds it.
        foreach (var container in results.Values.Where(x => x.ParentId.HasValue))
        {
            container.Parent = results[container.ParentId!.Value];
        }

        return results.Values.ToList();
    }

    public class Result
    {
        public Result(long id, string name, TableauContainerType? type,
            long? parentId)
        {
            Id = id;
            Name = name;
            Type = type;
            ParentId = parentId;
        }

        public long Id { get; }

        public string Name { get; }

        public TableauContainerType? Type { get; }

        public long? ParentId { get; }

        public Result? Parent { get; set; }
    }
}

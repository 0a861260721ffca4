using System;
using System.ComponentModel;

namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// A field the UI can sort by, with its alias, direction and SQL expression.
    /// </summary>
    public interface ISortableField
    {
        string Alias { get; }
        ListSortDirection Direction { get; set; }
        bool IsActive { get; set; }
        string SqlExpression { get; }
        string? SqlExpressionSuffix { get; }
        bool IsEnum { get; }
        Type? EnumType { get; }
    }

    /// <summary>
    /// A sortable field that can also sort queries of <typeparamref name="TEntity"/>.
    /// </summary>
    public interface ISortableField<TEntity> : ISortableField
    {
        ISorter<TEntity> GetSorter();
        ISorter<TEntity> AppendSorter(ISorter<TEntity> previousSorter);
    }

    /// <summary>
    /// The set of sortable fields of a list, one of which is active.
    /// </summary>
    public interface ISortableFieldCollection
    {
        void ApplySortRequest(SortByFieldRequest request);
        string? GetSqlOrderByClause();
        ISorter<TEntity>? GetSorter<TEntity>();
        IQueryable<TEntity> Sort<TEntity>(IQueryable<TEntity> query);
    }
}

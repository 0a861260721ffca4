/*
 * Binds one SorterKey to the mutable state a sortable column needs: whether it is active, its
 * direction, an alias, and the SQL text used to order by it. It turns the key into an OrderBy
 * sorter, or appends it to an existing sorter as a ThenBy step.
 */
using System;
using System.ComponentModel;

namespace Seldavex.PowerTools.Data
{
    public class SortableField<TEntity, TKey> : ISortableField<TEntity>
    {
        private readonly SorterKey<TEntity, TKey> _sorterKey;

        public ListSortDirection Direction { get; set; }
        public bool IsActive { get; set; }
        public string Alias { get; }
        public string SqlExpression { get; }
        public string? SqlExpressionSuffix { get; set; }

        public bool IsEnum => EnumType != null;
        public Type? EnumType { get; }

        public SortableField(
            SorterKey<TEntity, TKey> sorterKey,
            bool isActive = false,
            ListSortDirection direction = ListSortDirection.Ascending,
            string? alias = null,
            string? sqlExpression = null,
            string? sqlExpressionSuffix = null)
        {
            if (sorterKey == null) throw new ArgumentNullException(nameof(sorterKey));

            // A null or empty alias falls back to the key's DefaultAlias, and a null or empty SQL
            // expression likewise falls back to KeyPropertyName.
            Alias = string.IsNullOrEmpty(alias) ? sorterKey.DefaultAlias : alias!;
            IsActive = isActive;
            Direction = direction;

            _sorterKey = sorterKey;

            var keyType = _sorterKey.GetKeyType();
            // EnumType is set only when the type the SorterKey reports is an enum; IsEnum follows
            // from it.
            EnumType = keyType?.IsEnum == true ? keyType : null;

            SqlExpression = string.IsNullOrEmpty(sqlExpression) ? sorterKey.KeyPropertyName : sqlExpression!;
            SqlExpressionSuffix = sqlExpressionSuffix;
        }

        public ISorter<TEntity> GetSorter() => Sorting<TEntity>.OrderBy(_sorterKey.KeySelector, Direction);
        public ISorter<TEntity> AppendSorter(ISorter<TEntity> previousSorter) => previousSorter.ThenBy(_sorterKey.KeySelector, Direction);
    }
}

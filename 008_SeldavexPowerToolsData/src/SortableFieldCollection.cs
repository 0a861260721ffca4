using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Seldavex.PowerTools.Data
{
    public abstract class SortableFieldCollection : ISortableFieldCollection
    {
        /// <summary>
        /// Gets all sortable fields.
        /// </summary>
        /// <returns> The collection of fields.</returns>
        protected abstract IEnumerable<ISortableField> GetAllFields();

        /// <summary>
        /// Sets the default secondary field.
        /// </summary>
        /// <returns> The secondary field, or null if not set.</returns>
        /// <remarks>Generally, an ID or created date is used to ensure consistent ordering of rows by enforcing
        /// a unique constraint. This does not appear on the UI, and only supports ascending direction.
        /// </remarks>
        protected virtual ISortableField? GetSecondaryField() => null;

        /// <summary>
        /// Drops the secondary field when it is already the active one, so the same column is not
        /// ordered twice.
        /// </summary>
        private ISortableField? GetSafeSecondaryField()
        {
            var field = GetSecondaryField();
            return field != null && field.IsActive ? null : field;
        }

        private ISortableField<TEntity>? GetSafeSecondaryField<TEntity>()
        {
            return GetSafeSecondaryField() as ISortableField<TEntity>;
        }

        /// <summary>
        /// Gets all sortable fields of a certain entity type.
        /// </summary>
        /// <typeparam name="TEntity">The entity type.</typeparam>
        /// <returns> The filtered collection of fields.</returns>
        protected IEnumerable<ISortableField<TEntity>> GetAllFields<TEntity>()
        {
            return GetAllFields().OfType<ISortableField<TEntity>>();
        }

        /// <summary>
        /// Gets the active sort field.
        /// </summary>
        /// <returns> The active sortable field or null.</returns>
        protected ISortableField? GetActiveField()
        {
            return GetAllFields().FirstOrDefault(x => x.IsActive);
        }

        /// <summary>
        /// Gets the active sort field of a certain entity type.
        /// </summary>
        /// <typeparam name="TEntity">The entity type.</typeparam>
        /// <returns> The filtered sortable field or null.</returns>
        protected ISortableField<TEntity>? GetActiveField<TEntity>()
        {
            return GetAllFields<TEntity>().FirstOrDefault(x => x.IsActive);
        }

        /// <summary>
        /// Uses the active sortable field to create a sorter.
        /// </summary>
        /// <typeparam name="TEntity">The entity type.</typeparam>
        /// <returns> An appropriate sorter or null.</returns>
        public ISorter<TEntity>? GetSorter<TEntity>()
        {
            var activeField = this.GetActiveField<TEntity>();

            if (activeField != null)
            {
                // Queryable sorting would order by numeric enum value, not the display-name order
                // the SQL clause uses, so it is refused.
                if (activeField.IsEnum)
                {
                    throw new InvalidOperationException(
                        "Sorting IQueryable collections by an enum field is not supported.");
                }

                var sorter = activeField.GetSorter();
                if (sorter == null)
                {
                    throw new InvalidOperationException(
                        "Sortable field returned a null sorter.");
                }

                // Appends the secondary key as a tiebreaker so equal primary values keep a stable
                // order across pages.
                var secondaryField = this.GetSafeSecondaryField<TEntity>();
                if (secondaryField != null)
                {
                    sorter = secondaryField.AppendSorter(sorter);
                    if (sorter == null)
                    {
                        throw new InvalidOperationException(
                            "Sortable field returned a null appended sorter.");
                    }
                }

                return sorter;
            }

            return null;
        }

        /// <summary>
        /// Sorts an IQueryable collection using the active sortable field.
        /// </summary>
        /// <typeparam name="TEntity">The entity type.</typeparam>
        /// <returns> An appropriate sorter or null.</returns>
        public IQueryable<TEntity> Sort<TEntity>(IQueryable<TEntity> query)
        {
            // With no active field of this entity type the query is returned unsorted.
            if (query == null) throw new ArgumentNullException(nameof(query));

            var sorter = this.GetSorter<TEntity>();
            if (sorter != null)
            {
                query = sorter.Sort(query);
            }

            return query;
        }

        /// <summary>
        /// Converts sort fields into a corresponding "order by" clause.
        /// </summary>
        /// <returns> The open clause, not preceded by a new line and ending in a space.</returns>
        public string? GetSqlOrderByClause()
        {
            // Uses the first active field of any entity type; null means no ORDER BY should be
            // emitted.
            var orderByClause = GetSqlOrderByExpression(GetActiveField());
            if (orderByClause != null)
            {
                // Additionally order by an unique ID field such as RowNumber, so that results that
                // have the same sort value will be sorted consistently across pages.

                var secondaryOrderBy = GetSqlOrderByExpression(GetSafeSecondaryField());
                if (secondaryOrderBy != null)
                {
                    orderByClause += ", " + secondaryOrderBy;
                }
            }

            return orderByClause;
        }

        /// <summary>
        /// Applies a sort request to all fields. Should be called after the full fields list is instantiated.
        /// </summary>
        /// <param name="request">The sort request, which has already been safe-checked.</param>
        public void ApplySortRequest(SortByFieldRequest request)
        {
            // An empty request keeps the current active field and directions.
            if (request.IsEmpty)
            {
                return;
            }

            ISortableField? activeField = null;

            foreach (var field in GetAllFields())
            {
                // Aliases match case-insensitively, since query-string values are lower-cased;
                // only the first match is used.
                if (string.Equals(field.Alias, request.FieldAlias, StringComparison.OrdinalIgnoreCase))
                {
                    // A request with no direction keeps the field's current direction.
                    field.Direction = request.Direction ?? field.Direction;
                    field.IsActive = true;

                    activeField = field;

                    break;
                }
            }

            // Other fields are deactivated only when a match was found; an unknown alias leaves
            // the previous choice in effect.
            if (activeField != null)
            {
                foreach (var field in GetAllFields())
                {
                    if (field != activeField)
                    {
                        field.IsActive = false;
                    }
                }
            }
        }

        private static string? GetSqlOrderByExpression(ISortableField? field)
        {
            if (field == null)
            {
                return null;
            }

            var orderByClause = new StringBuilder();

            // Enum fields are ordered by display name through a CASE that maps each numeric value
            // to its name.
            var enumValues = field.EnumType?.GetEnumValues();
            if (field.IsEnum && enumValues != null)
            {
                orderByClause.AppendLine($"CASE {field.SqlExpression}");

                foreach (Enum enumValue in enumValues)
                {
                    // Display names are embedded as quoted SQL literals; a name containing a quote
                    // would break the statement.
                    orderByClause.AppendLine($"WHEN {enumValue.ToString("d")} THEN '{enumValue.DisplayName()}'");
                }

                orderByClause.Append("END");
            }
            else
            {
                orderByClause.Append(field.SqlExpression);
            }

            var direction = field.Direction == System.ComponentModel.ListSortDirection.Ascending ? "ASC" : "DESC";
            orderByClause.Append(" ");
            orderByClause.Append(direction);

            // The suffix follows the direction, e.g. "Name ASC NULLS LAST".
            if (!string.IsNullOrEmpty(field.SqlExpressionSuffix))
            {
                orderByClause.Append(" ");
                orderByClause.Append(field.SqlExpressionSuffix);
            }

            return orderByClause.ToString();
        }
    }
}

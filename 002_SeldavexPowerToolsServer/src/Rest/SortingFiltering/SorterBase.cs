using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering
{
    /// <summary>
    /// Collects sort fields in the order they were added and turns them into the sort parameter. T
    /// is the enum of sortable fields, and each member's Description gives its name on the wire.
    /// </summary>
    public abstract class SorterBase<T> where T : struct, IComparable, IConvertible, IFormattable
    {
        private readonly List<SortField<T>> _sortFields;

        protected SorterBase()
        {
            _sortFields = new List<SortField<T>>();
        }

        internal object BuildSortExpression(IRestApiConnection client)
        {
            if (client == null)
            {
                throw new ArgumentNullException();
            }

            // A server without sorting gets no sort parameter at all, so the request still goes
            // through, just unsorted.
            if (!client.Features.Server.HasFeature(ServerFeatures.FilteringAndSorting))
            {
                // Do not throw.
                return null;
            }

            var builder = new StringBuilder();
            bool first = true;
            var allowed = AllowedFeatures(client.ServerInfo.ServerVersion);

            foreach (var field in _sortFields)
            {
                // Fields that this server version can't sort on are left out without an error, so
                // one sorter works against several versions.
                if (!allowed.HasFeature(field.Field))
                {
                    // Do not throw. This just means that the field is not supported.
                    continue;
                }

                // Commas go only between fields that were kept. For example, CreatedAt ascending
                // then Name descending gives "createdAt:asc,name:desc", using the Description text
                // of each field.
                if (first)
                {
                    first = false;
                }
                else
                {
                    builder.Append(",");
                }

                // Convert the value back to the display enum
                var displayEnum = (Enum)Enum.ToObject(typeof(T), field.Field);
                var sortDirection = field.SortDirection == ListSortDirection.Ascending ? "asc" : "desc";
                builder.Append($"{displayEnum.Description()}:{sortDirection}");
            }

            // Returns null when no field survived, so callers send no sort parameter rather than
            // an empty one.
            return !string.IsNullOrWhiteSpace(builder.ToString()) ? new { sort = builder.ToString() } : null;
        }

        internal void AddSortField(SortField<T> field)
        {
            if (field == null)
            {
                throw new ArgumentNullException(nameof(field));
            }

            // Each field appears at most once: adding a field again drops its old entry and moves
            // it to the end with the new direction.
            _sortFields.RemoveAll(x => field.Field.CompareTo(x.Field) == 0);
            _sortFields.Remove(field);
            _sortFields.Add(field);
        }

        /// <summary>
        /// Starts from every enum value, empties the set on an unsupported version, and then lets
        /// the subclass remove fields by version.
        /// </summary>
        internal IFeatureSet<T> AllowedFeatures(SeldavexServerVersion version)
        {
            // Start with the assumption that they've all been added
            var result = new HashSet<T>(EnumUtil.GetAll<T>());

            // If not supported, clear the list.
            if (!IsSupported(version))
            {
                result.Clear();
            }

            FilterAllowedFeatures(result, version);

            return new FeatureSet<T>(result);
        }

        /// <summary>
        /// Default minimum version is 2018.2; subclasses raise it.
        /// </summary>
        protected virtual bool IsSupported(SeldavexServerVersion version)
        {
            return version.ProductVersion >= SeldavexServerVersion._2018_2.ProductVersion;
        }

        /// <summary>
        /// As versions evolve, fields can be added or removed.
        /// Each implementing sorter class will override this to filter what the
        /// actual state of the <see cref="HashSet{T}"/> should be
        /// based on the server version. By default it contains all enum values.
        /// </summary>
        /// <param name="supported">The <see cref="HashSet{T}"/> currently containing all the attributes for this class.</param>
        /// <param name="version">The current version of the server.</param>
        internal virtual void FilterAllowedFeatures(HashSet<T> supported, SeldavexServerVersion version)
        {
        }
    }
}

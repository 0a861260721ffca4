using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering
{
    /// <summary>
    /// Collects field/operator/value entries for one endpoint and turns them into a comma-separated
    /// filter query, keeping only what the server version allows.
    /// </summary>
    public abstract class FilterBase<T> where T : struct, IComparable, IConvertible, IFormattable
    {
        private readonly List<IFilterField<T>> _filterFields;

        /// <summary>
        /// States whether the filter construction was a success
        /// </summary>
        public bool Success { get; protected set; }

        /// <summary>
        /// A list of all fields that are applicable to the <typeparam ref="T"/> endpoint, whether they are
        /// supported in the current version of Tableau Server or not
        /// </summary>
        public IReadOnlyList<IFilterField<T>> Fields => _filterFields;

        protected FilterBase()
        {
            _filterFields = new List<IFilterField<T>>();
        }

        /// <summary>
        /// Constructs a filter expression in the correct format
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        internal object BuildFilterExpression(IRestApiConnection client)
        {
            if (client == null)
                throw new ArgumentNullException();

            // Bail out if filtering or sorting is not supported in this SKU
            if (!client.Features.Server.HasFeature(ServerFeatures.FilteringAndSorting))
                return null;

            var filterExpression = new StringBuilder();
            var isFirstFilter = true;

            // Build a FeatureSet of valid fields and operators so we can skip any filter that is
            // not supported by this version of the REST API and mark the operation as failed,
            // enabling the caller to decide how to handle this.
            var allowedFields = AllowedFeatures(client.ServerInfo.ServerVersion);
            var allowedOperators = AllowedOperators(client.ServerInfo.ServerVersion);
            // Reset on every build; any skipped entry turns it false, while the supported entries
            // are still emitted.
            Success = true;

            foreach (var field in _filterFields)
            {
                if (!allowedFields.HasFeature(field.Field))
                {
                    Success = false;
                    continue;
                }

                if (!allowedOperators.HasFeature(field.Operator))
                {
                    Success = false;
                    continue;
                }

                // If we got this far, we are adding a valid filter
                if (isFirstFilter)
                {
                    isFirstFilter = false;
                }
                else
                {
                    // Separator goes only between accepted entries, so a skipped first entry
                    // leaves no leading comma.
                    filterExpression.Append(",");
                }

                // Each entry becomes "field:operator:value" using the enum descriptions, for
                // example three entries give "a:eq:x,b:gt:1,c:in:[p,q]".
                filterExpression.Append(
                    $"{((Enum) Enum.ToObject(typeof(T), field.Field)).Description()}:{((Enum) field.Operator).Description()}:{FormatValue(field.Value)}");
            }

            // Returns null when no entry survived, so the caller sends no filter parameter rather
            // than an empty one.
            return string.IsNullOrWhiteSpace(filterExpression.ToString()) ? null : new QueryValue<string>(filterExpression.ToString());
        }

        internal void AddFilterField(FilterField<T> field)
        {
            if (field == null)
                throw new ArgumentNullException(nameof(field));

            // Keeps at most one entry per field: adding a second filter on a field replaces the
            // earlier one and moves it to the end of the order.
            _filterFields.RemoveAll(x => field.Field.CompareTo(x.Field) == 0);
            _filterFields.Remove(field);
            _filterFields.Add(field);
        }

        internal IFeatureSet<T> AllowedFeatures(SeldavexServerVersion version)
        {
            var all = EnumUtil.GetAll<T>().ToList();
            var supported = new HashSet<T>(all);

            // Below the supported version every field is dropped, so every entry fails and Success
            // becomes false.
            if (!IsSupported(version))
                supported.Clear();

            FilterAllowedFeatures(supported, version);

            return new FeatureSet<T>(supported);
        }

        internal IFeatureSet<FilterOperator> AllowedOperators(SeldavexServerVersion version)
        {
            // Starts empty: no operator is allowed unless the subclass adds it in
            // FilterAllowedOperators.
            var supported = new HashSet<FilterOperator>();

            if (!IsSupported(version))
                supported.Clear();

            FilterAllowedOperators(supported, version);

            return new FeatureSet<FilterOperator>(supported);
        }

        /// <summary>
        /// Filtering and sorting is supported from Tableau Server 9 onwards
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        protected virtual bool IsSupported(SeldavexServerVersion version)
        {
            return (int)version.ProductVersion >= 9;
        }

        /// <summary>
        /// Filter <paramref name="supported"/> to only include the fields
        /// that are allowed in <paramref name="version"/>
        /// </summary>
        /// <param name="supported"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        internal virtual void FilterAllowedFeatures(HashSet<T> supported, SeldavexServerVersion version)
        {
        }

        /// <summary>
        /// Filter <paramref name="supported"/> to only include the operators
        /// that are allowed in <paramref name="version"/>
        /// </summary>
        /// <param name="supported"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        internal abstract void FilterAllowedOperators(HashSet<FilterOperator> supported, SeldavexServerVersion version);

        private string FormatValue(object value)
        {
            if (value == null)
                return null;

            if (value is string s)
                return s;

            if (value is DateTime time)
                return Iso8601.ToIso8601(time);

            // Checked after string, since a string is also enumerable; a list value becomes
            // "[a,b]" with each item formatted by the same rules.
            if (value is IEnumerable enumerable)
            {
                var items = new List<string>();
                foreach (var item in enumerable)
                {
                    items.Add(FormatValue(item));
                }

                return "[" + string.Join(",", items) + "]";
            }

            return value.ToString();
        }
    }
}

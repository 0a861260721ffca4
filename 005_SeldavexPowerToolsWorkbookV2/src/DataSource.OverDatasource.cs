/*
 * Presents one raw data source element through a read/write interface. Simple properties pass
 * straight to the raw element, alias entries become AliasedValue wrappers bound to its map, and
 * user-filter groups are gathered into DataSourceSet objects, one per distinct name. Equality
 * compares the serialized XML of the raw elements, and rendering can list every alias.
 */
using System.Diagnostics;
using System.Text;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    [DebuggerDisplay("{Caption}")]
    internal class DataSource : IDataSource
    {
        public DataSource(Datasource ffsDs) => Raw = ffsDs;

        /// <summary>
        /// Process-wide switch: when true, ToString lists alias entries even when the source does
        /// not show aliases.
        /// </summary>
        public static bool DefaultShowAliasesNoReload { get; set; } = false;

        public string Name => Raw.Name;

        public bool IsHidden
        {
            get => Raw.IsHidden();
            set => Raw.SetIsHidden(value);
        }

        public string Caption
        {
            get => Raw.GetDisplayCaption();
            set => Raw.SetCaption(value);
        }

        public Datasource Raw { get; }

        public IEnumerable<IAliasedValue> Values
        {
            get
            {
                // Without a map the sequence is empty. Every enumeration creates new wrappers,
                // which compare equal by key to the earlier ones.
                if (Raw.Map is not null)
                {
                    foreach (var kentry in Raw.AliasDictionary)
                    {
                        yield return new AliasedValue(Raw.Map, kentry.Value);
                    }
                }
            }
        }

        public bool? ShowAliases
        {
            // The getter never yields null: it is true only when the stored value resolves to 1.
            get => Raw.ShowAliases.DefaultTypedValue() == 1;
            set => Raw.ShowAliases.BoolValue = value;
        }

        public FieldSortType? SortType
        {
            get => (FieldSortType?)
                Raw.FieldSort.NullableTypedValue<int>();
            // The enum is passed through its integer value before being written as text.
            set => Raw.FieldSort.Value =
                ((int?)value).NullableToString();
        }

        public string SortOrder
        {
            get => Raw.FieldSortOrder.TypedValue();
            set => Raw.FieldSortOrder.Value = value;
        }

        public string Geographic
        {
            get => Raw.FieldGeographicRole.TypedValue();
            set => Raw.FieldGeographicRole.Value = value ?? string.Empty;
        }

        public string SortDirection
        {
            get => Raw.FieldSortDirection.TypedValue();
            set => Raw.FieldSortDirection.Value = value;
        }

        public bool GetIsUserFilter() => Raw.GetIsUserFilter();

        public bool ClearFieldSort()
        {
            // Taken before the resets below, this reports whether any of the three sort attributes
            // existed beforehand.
            var ret = Raw.FieldSortDirection != null || Raw.FieldSortOrder != null || Raw.FieldSort != null;

            this.SortType = 0;
            this.SortDirection = null;
            this.SortOrder = null;

            return ret;
        }

        public IDataSourceSet? AddSet()
        {
            var set = Raw.SingleCreateGroupFfsForSet();
            // Builds the in-group filter and its members on the new group before wrapping it as a
            // one-group set.
            set!.CreateInGroupFilterMembers().CreateMembersForSet();
            return new DataSourceSet([set], this).AsDataSourceSetOrNull();
        }

        #region hydrate sets

        public IEnumerable<IDataSourceSet> Sets
        {
            get
            {
                // Holds names already yielded, because several groups can share a name and each
                // name must produce only one set.
                HashSet<string?> processed = [];

                // Only user-filter groups that have an in-group filter start a set, but the set
                // itself takes every user-filter group with that name.
                foreach (var ffsGroup in Raw.GroupsFfs!.Where(
                    xg => xg.GetIsUserFilter() && xg.InGroupFilter!=null ))
                {
                    var ffsName = ffsGroup.Name!.Value;

                    if (processed.Contains(ffsName)) continue;

                    processed.Add(ffsName);

                    yield return new DataSourceSet(
                        Raw.GroupsFfs!.Where(xg => xg.GetIsUserFilter() && (xg.Name!.Value == ffsName)),
                        this);
                }
            }
        }

        #endregion

        #region Equality and Rendering

        public static bool operator ==(
            DataSource? a,
            DataSource? b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a is null || b is null)
            {
                return false;
            }

            // Two wrappers over distinct but textually identical elements compare equal.
            return string.CompareOrdinal(a.Raw.Xml.ToString(), b.Raw.Xml.ToString()) == 0;
        }

        public static bool operator !=(
            DataSource? a,
            DataSource? b) => !(a == b);

        public override bool Equals(
            object? obj) => obj as DataSource == this;

        public override int GetHashCode() =>
            Raw?.Xml?.ToString()?.GetHashCode() ?? 0;

        public override string ToString()
        {
            StringBuilder sb = new();

            sb.Append(
                $"{Caption} [{Name}] hidden:{IsHidden}" + Environment.NewLine);

            // The header line is always written. The alias block is added only when the static
            // switch or ShowAliases is on, and it counts and then lists Values.
            if (DefaultShowAliasesNoReload || ShowAliases == true)
            {
                sb.Append(
                    $"({ShowAliases} - {Values.Count()}){Environment.NewLine}");

                sb.Append(string.Join(Environment.NewLine,
                    Values.Select(cv =>
                        $"{cv.Key} : {cv.Value} : {cv.Alias}")));
            }

            return sb.ToString();
        }

        #endregion
    }
}

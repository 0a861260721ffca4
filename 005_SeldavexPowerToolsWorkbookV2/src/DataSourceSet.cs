/*
 * Treats a batch of same-named group elements as one set. Reads return the first group that
 * supplies a non-null name, caption or folder, while caption and hidden writes go to every group.
 * The groups are copied into an array when the set is built, and equality compares that array in
 * order.
 */
using System.Security;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DataSourceSet : IDataSourceSet, IFieldInfo
    {
        public FieldType FieldType { get; }
            = FieldType.Set;

        public DataSourceSet(
            IEnumerable<Group> groupFfsXmlSet,
            IDataSource dataSource)
        {
            // Materialized once, so the group list stays fixed from construction on, even if the
            // query passed in is lazy.
            Raw = groupFfsXmlSet.ToArray();
            DataSource = dataSource;
        }

        public IDataSource DataSource { get; }

        public IEnumerable<Group> Raw { get; }

        public string? Name
        {
            get
            {
                foreach (var ffset in Raw)
                {
                    // The cast assumes the name attribute is this typed list. A group whose value
                    // is empty gives null, and the next group is tried.
                    var eachResult = ((XFeatureFlagTypedAttributeList<
                        XFeatureFlagTypedAttribute<string>, string>)ffset.Name!)
                        .DefaultNonEmptyValue();

                    if (eachResult is not null)
                    {
                        return eachResult;
                    }
                }

                return null;
            }
        }

        public string? Caption
        {
            get
            {
                foreach (var ffset in Raw)
                {
                    var eachResult = ffset.GetDisplayCaption();

                    if (eachResult is not null)
                    {
                        return eachResult;
                    }
                }

                return null;
            }
            set
            {
                foreach (var ffset in Raw)
                {
                    ffset.SetCaption(value);
                }
            }
        }

        public bool IsHidden
        {
            // The set counts as hidden if any one group is hidden; setting the value makes all
            // groups agree.
            get => Raw.Any(xg => xg.IsHidden());
            set
            {
                foreach (var ffset in Raw)
                {
                    ffset.SetIsHidden(value);
                }
            }
        }

        public bool GetIsUserFilter() =>
            Raw.Any(xg => xg.GetIsUserFilter());

        public string? GetFolderName()
        {
            foreach (var ffset in Raw)
            {
                // Only each group's first folder name counts, taken from the first group that has
                // one.
                var eachResult = ffset.GetFolderNames()
                    .FirstOrDefault();

                if (eachResult is not null)
                {
                    return eachResult;
                }
            }

            return null;
        }

        public FieldRoleType DefaultRole { get; }

        public FieldRoleType Role { get; }

        public FieldDataType DataType { get; }

        #region equality and rendering

        public static bool operator ==(
            DataSourceSet? a,
            DataSourceSet? b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a is null || b is null)
            {
                return false;
            }

            // Order-sensitive: the same groups in another order are not equal.
            return a.Raw.SequenceEqual(b.Raw);
        }

        public static bool operator !=(
            DataSourceSet? a,
            DataSourceSet? b) => !(a == b);

        public override bool Equals(
            object? obj) => obj as DataSourceSet == this;

        public override int GetHashCode()
        {
            // XOR ignores order, so groups A,B and B,A hash alike; equality's order check then
            // tells them apart.
            int i = 2027124281;

            foreach (var it in Raw)
            {
                i ^= it.GetHashCode();
            }

            return i;
        }

        public override string ToString()
        {
            return Name!;
        }

        #endregion
    }
}

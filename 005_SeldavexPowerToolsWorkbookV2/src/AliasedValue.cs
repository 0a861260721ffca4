/*
 * Wraps one alias-map entry, which may be absent, as a key, value and alias, reading through to
 * the entry and creating it in the owning map on the first alias write. Equality and hashing go by
 * Key.
 */
using System.Diagnostics;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    [DebuggerDisplay("{Value}")]
    internal class AliasedValue : IAliasedValue
    {
        private readonly XMap _map;
        private XMapItem? _entry;

        public AliasedValue(XMap map, XMapItem? entry)
        {
            _map = map;
            _entry = entry;
        }

        #region Equality and Rendering

        public static bool operator ==(
            AliasedValue? a,
            AliasedValue? b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a is null || b is null)
            {
                return false;
            }

            // Only Key is compared, so two values without an entry (both with an empty Key) are
            // equal.
            return a.Key == b.Key;
        }

        public static bool operator !=(
            AliasedValue? a,
            AliasedValue? b) => !(a == b);

        public override bool Equals(
            object? obj) => obj as AliasedValue == this;

        public override int GetHashCode() =>
            Key?.GetHashCode() ?? 0;

        public override string ToString() => Value ?? string.Empty;

        #endregion

        #region Implementation

        /// <summary>
        /// Without an entry, Value is empty, so Key falls back to an empty string as well.
        /// </summary>
        public string Key => _entry?.Key ?? Value;

        public string Value => _entry?.Value ?? string.Empty;

        public string Alias
        {
            get => _entry?.Alias ?? string.Empty;
            set
            {
                // The first alias write on an entry-less value creates the item and registers it
                // in the map, so later writes reuse that same item.
                if (_entry == null)
                {
                    _entry = new XMapItem();
                    _map.Add(_entry);
                }

                _entry.Alias = value;
            }
        }

        #endregion
    }
}

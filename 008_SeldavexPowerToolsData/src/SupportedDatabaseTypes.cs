using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// This class holds all supported <see cref="IDatabaseType"/>s for the application and makes them available via an indexer by key.
    /// </summary>
    /// <remarks>
    /// Note that this class was originally and explicitly not structured as an IoC container in order to reduce complexity
    /// and avoid dependence on a third party package.  However, the requirement to accommodate the loading of external assemblies
    /// via plug-ins reversed that decision.  This class is now a somewhat generic and simple IoC container for database types.
    /// </remarks>
    public class SupportedDatabaseTypes : ISupportedDatabaseTypes
    {
        #region Construction
        /// <summary>
        /// Keyed by IDatabaseType.Key using default ordinal, case-sensitive comparison.
        /// </summary>
        private readonly Dictionary<string, IDatabaseType> _globalTypes;

        public SupportedDatabaseTypes()
        {
            _globalTypes = new Dictionary<string, IDatabaseType>();
        }
        #endregion

        public IDatabaseType? this[string key]
        {
            get
            {
                // Unknown keys return null instead of throwing; a null key throws from Dictionary.
                return _globalTypes.TryGetValue(key, out var val) ? val : null;
            }
        }

        public IEnumerable<IDatabaseType> GetAll()
        {
            // Ordered by key so listings are stable regardless of registration order.
            return _globalTypes.Values.OrderBy(t => t.Key);
        }

        public bool IsSupported(string key)
        {
            return _globalTypes.ContainsKey(key);
        }

        public bool IsSupported(IDatabaseType supportedType)
        {
            if (supportedType == null) throw new ArgumentNullException(nameof(supportedType));

            return IsSupported(supportedType.Key);
        }

        public void Register(IDatabaseType supportedType)
        {
            if (supportedType == null) throw new ArgumentNullException(nameof(supportedType));

            // Registering an existing key replaces the previous type, letting plug-ins override
            // built-ins.
            _globalTypes[supportedType.Key] = supportedType;
        }
    }
}

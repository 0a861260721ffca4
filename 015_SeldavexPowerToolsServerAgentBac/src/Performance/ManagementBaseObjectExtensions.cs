/*
 * Windows-only helpers for reading WMI object properties by name: Get returns the raw value, Has
 * and HasAll test for non-null values, and Get<T> casts the raw value. Each one checks the object
 * for null first and throws ArgumentNullException.
 */
using System;
using System.Linq;
using System.Management;
using System.Runtime.Versioning;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    [SupportedOSPlatform("windows")]
    public static class ManagementBaseObjectExtensions
    {
        public static object Get(this ManagementBaseObject wmiEntry, string propertyName)
        {
            if (wmiEntry == null) throw new ArgumentNullException(nameof(wmiEntry));
            return wmiEntry[propertyName];
        }

        public static bool Has(this ManagementBaseObject wmiEntry, string propertyName)
        {
            if (wmiEntry == null) throw new ArgumentNullException(nameof(wmiEntry));
            return wmiEntry.Get(propertyName) != null;
        }

        public static bool HasAll(this ManagementBaseObject wmiEntry, params string[] propertyNames)
        {
            if (wmiEntry == null) throw new ArgumentNullException(nameof(wmiEntry));
            // An empty name list makes HasAll return true.
            return propertyNames.All(p => wmiEntry.Has(p));
        }

        public static T Get<T>(this ManagementBaseObject wmiEntry, string propertyName)
        {
            if (wmiEntry == null) throw new ArgumentNullException(nameof(wmiEntry));
            // A direct cast, so a value of another type throws InvalidCastException, and a null
            // value throws when T is a value type.
            return (T) wmiEntry.Get(propertyName);
        }
    }
}

/*
 * Marks a single enum field with the names, numeric ID and content types a capability is known by.
 * The four readonly fields keep these values fixed once the attribute is built.
 */
using System;

using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Attributes
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    class CapabilityAttribute : Attribute
    {
        public readonly string RestName;
        public readonly string WgServerName;
        public readonly int WgServerId;
        /// <summary>
        /// Because of params, a capability given no types gets an empty array, not null.
        /// </summary>
        public readonly CapabilityType[] Types;

        public CapabilityAttribute(
            string restName,
            string wgServerName,
            int wgServerId,
            params CapabilityType[] types
            )
        {
            RestName = restName;
            WgServerName = wgServerName;
            Types = types;
            WgServerId = wgServerId;
        }
    }
}

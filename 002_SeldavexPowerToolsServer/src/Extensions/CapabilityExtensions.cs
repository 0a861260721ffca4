/*
 * Maps each value of the Capability enum to the CapabilityAttribute on its enum field, and answers
 * lookups in both directions from that map. The static constructor reflects over the enum once and
 * fills a shared dictionary. Every other method reads only that dictionary, except GetId, which
 * reads the attribute through GetAttribute. Lookups by name match without regard to case. Lookups
 * that find nothing return None or null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Server.Attributes;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Extensions
{
    public static class CapabilityExtensions
    {
        /// <summary>
        /// Keyed by every capability except None. It is filled once and only read after that, so
        /// None never has an entry.
        /// </summary>
        private static readonly Dictionary<Capability, CapabilityAttribute> CAPABILITY_ATTRIBUTES;

        /// <summary>
        /// Runs once, before first use. For each value it finds the enum field of the same name and
        /// takes the first CapabilityAttribute declared on it.
        /// </summary>
        static CapabilityExtensions()
        {
            CAPABILITY_ATTRIBUTES = new Dictionary<Capability, CapabilityAttribute>();

            var enumType = typeof(Capability);
            var capabilities = EnumUtil.GetAll<Capability>();

            foreach (var capability in capabilities)
            {
                // None is left out, so every name and type lookup below treats it as "no
                // capability".
                if (capability != Capability.None)
                {
                    var capabilityField = enumType.GetField(capability.ToString());
                    var capabilityAttribute = (CapabilityAttribute)capabilityField
                        .GetCustomAttributes(typeof(CapabilityAttribute), false)
                        .FirstOrDefault();

                    CAPABILITY_ATTRIBUTES.Add(capability, capabilityAttribute);
                }
            }
        }

        public static Capability[] GetWorkbookCapabilities()
        {
            return GetByType(CapabilityType.Workbook);
        }

        public static Capability[] GetDataSourceCapabilities()
        {
            return GetByType(CapabilityType.DataSource);
        }

        public static string GetRestName(this Capability capability)
        {
            // Unmapped values, such as None, give null here instead of throwing.
            return CAPABILITY_ATTRIBUTES.ContainsKey(capability) ? CAPABILITY_ATTRIBUTES[capability].RestName : null;
        }

        public static string GetWgServerName(this Capability capability)
        {
            return CAPABILITY_ATTRIBUTES.ContainsKey(capability) ? CAPABILITY_ATTRIBUTES[capability].WgServerName : null;
        }

        /// <summary>
        /// There is no ContainsKey guard, so passing None throws KeyNotFoundException.
        /// </summary>
        public static CapabilityType[] GetTypes(this Capability capability)
        {
            return CAPABILITY_ATTRIBUTES[capability].Types;
        }

        /// <summary>
        /// Returns the capabilities whose attribute lists the given type. There may be none, in
        /// which case the array is empty.
        /// </summary>
        public static Capability[] GetByType(CapabilityType type)
        {
            return CAPABILITY_ATTRIBUTES
                .Where(x => x.Value.Types.Contains(type))
                .Select(x => x.Key)
                .ToArray();
        }

        public static Capability GetByRestName(string name)
        {
            // Null or empty names give None without searching.
            if (string.IsNullOrEmpty(name))
            {
                return Capability.None;
            }

            // The match ignores case, so "Read" and "read" both find the same entry. When nothing
            // matches, FirstOrDefault returns the default pair.
            var capabilityAttribute = CAPABILITY_ATTRIBUTES.FirstOrDefault(x => string.Equals(x.Value.RestName, name, StringComparison.OrdinalIgnoreCase));
            // Comparing the result with the default pair tells a miss from a hit and maps a miss
            // to None.
            return !capabilityAttribute.Equals(default(KeyValuePair<Capability, CapabilityAttribute>))
                ? capabilityAttribute.Key
                : Capability.None;
        }

        public static Capability GetByWgServerName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return Capability.None;
            }

            // This works like GetByRestName but matches against WgServerName.
            var capabilityAttribute = CAPABILITY_ATTRIBUTES.FirstOrDefault(x => string.Equals(x.Value.WgServerName, name, StringComparison.OrdinalIgnoreCase));
            return !capabilityAttribute.Equals(default(KeyValuePair<Capability, CapabilityAttribute>))
                ? capabilityAttribute.Key
                : Capability.None;
        }

        public static int GetId(this Capability capability)
        {
            return capability.GetAttribute<CapabilityAttribute>().WgServerId;
        }

        /// <summary>
        /// Returns null when no entry has this id. SingleOrDefault throws if more than one entry
        /// has it.
        /// </summary>
        public static Capability? FromWgId(int id)
        {
            var match = CAPABILITY_ATTRIBUTES
                .SingleOrDefault(a => a.Value.WgServerId == id);

            return !match.Equals(default(KeyValuePair<Capability, CapabilityAttribute>))
                ? match.Key
                : default(Capability?);
        }
    }
}

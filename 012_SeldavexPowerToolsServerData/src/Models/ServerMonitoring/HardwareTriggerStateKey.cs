/*
 * Immutable key made of a trigger hash, a server ID and an optional process ID; two keys match
 * only when all three match.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// key to uniquely identify an trigger's state of any specific Tableau process.
    /// </summary>
    public struct HardwareTriggerStateKey : IEquatable<HardwareTriggerStateKey>
    {
        public readonly string TriggerHash;
        public readonly int ServerId;
        public readonly int? TableauProcessId;

        public HardwareTriggerStateKey(string triggerHash, int serverId, int? tableauProcessId)
        {
            TriggerHash = triggerHash;
            ServerId = serverId;
            TableauProcessId = tableauProcessId;
        }

        public bool Equals(HardwareTriggerStateKey other)
        {
            // string.Equals compares ordinally and is case-sensitive; two null process IDs are
            // equal, but a null and a set one are not.
            return string.Equals(TriggerHash, other.TriggerHash) && ServerId == other.ServerId 
                   && TableauProcessId == other.TableauProcessId;
        }
    }
}

/*
 * An attribute that carries one group string, set once by its constructor and read through the
 * get-only stateGroup property.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class StateGroup : Attribute
    {
        public string stateGroup { get; }

        public StateGroup(string group)
        {
            stateGroup = group;
        }
    }
}

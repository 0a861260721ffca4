using System;
using System.Collections.Immutable;
using System.Linq;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Agent.Processes
{
    /// <summary>
    /// Contains details of a running Seldavex process.
    /// </summary>
    public struct SeldavexProcessDefinition
        : ITableauProcessDefinition, ISeldavexProcessKey, IComparable, IComparable<SeldavexProcessDefinition>
    {
        /// <inheritdoc/>
        public TableauProcessType Type { get; }

        /// <inheritdoc/>
        public uint Index { get; }

        ///<param name="type">The type of Seldavex process.</param>
        ///<param name="index">The index (place in topology) of the process.</param>
        public SeldavexProcessDefinition(TableauProcessType type, uint index)
        {
            Type = type;
            Index = index;
        }

        ///<inheritdoc/>
        public override bool Equals(object obj)
        {
            // Only a boxed SeldavexProcessDefinition can be equal. Another
            // ITableauProcessDefinition implementation with the same Type and Index is not.
            if(obj == null || !(obj is SeldavexProcessDefinition))
            {
                return false;
            }

            var other = (SeldavexProcessDefinition)obj;
            if(Type != other.Type)
            {
                return false;
            }
            if(Index != other.Index)
            {
                return false;
            }

            return true;
        }

        ///<inheritdoc/>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal definitions hash alike.
            return Type.GetHashCode() ^ Index.GetHashCode();
        }

        ///<inheritdoc/>
        public override string ToString()
        {
            // For example, a VizQLServer with index 2 prints as "VizQLServer[2]".
            return $"{Type}[{Index}]";
        }

        ///<inheritdoc/>
        public int CompareTo(object obj)
        {
            Guard.AgainstNull(obj, nameof(obj));
            if(!(obj is SeldavexProcessDefinition))
            {
                throw new ArgumentException($"{nameof(obj)} must be a {nameof(SeldavexProcessDefinition)} to be compared but is {obj?.GetType()}.");
            }

            return CompareTo((SeldavexProcessDefinition)obj);
        }

        ///<inheritdoc/>
        public int CompareTo(SeldavexProcessDefinition other)
        {
            // Orders by Type first, by the enum's underlying value, then by Index. So
            // VizQLServer[0] precedes VizQLServer[1], and all processes of one type sit together;
            // the collection's sort and grouping depend on this.
            if(Type != other.Type)
            {
                return Type.CompareTo(other.Type);
            }
            if(Index != other.Index)
            {
                return Index.CompareTo(other.Index);
            }

            return 0;
        }
    }
}

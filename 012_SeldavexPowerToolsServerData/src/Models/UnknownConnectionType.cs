/*
 * A single placeholder connection type shown as a dash with "unknown" tokens. The private
 * constructor leaves Instance as the only object, and Equals is by reference, so only Instance
 * equals it.
 */
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public sealed class UnknownConnectionType : IDisplayableConnectionType
    {
        public static UnknownConnectionType Instance { get; } = new UnknownConnectionType();
        
        public string FriendlyName { get; } = "—";
        
        public string Token { get; } = "unknown";
        
        public string FullToken { get; } = "unknown";
        
        private UnknownConnectionType() { }
        
        public bool Equals(IDisplayableConnectionType? other)
        {
            return ReferenceEquals(this, other);
        }
        
        /// <summary>
        /// The remaining members hold default values: false, the zero enum value, and null.
        /// </summary>
        public bool IsOlapCube { get; } = default!;

        public RelationParts SupportedRelationParts { get; } = default!;

        public IConnectionTypeGroup? Group { get; } = default!;

        public IConnectionType? SubType { get; } = default!;

    }
}

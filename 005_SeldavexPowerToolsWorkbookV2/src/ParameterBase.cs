/*
 * Defines the abstract base for parameter fields: it passes the column elements and renderer to
 * DataSourceFieldBase with null as the second argument, reports FieldType.Parameter, and treats
 * two instances as equal when their Raw element sequences match in order.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Seldavex.PowerTools.Workbook.Physical;
namespace Seldavex.PowerTools.Workbook.V2
{
    public abstract class ParameterBase : DataSourceFieldBase, IParameter
    {
        protected internal ParameterBase(
            [NotNull] IEnumerable<Physical.Column> columnFfsXmlSet,
            [NotNull] IFormattedTextStringRenderer renderer)
            : base(columnFfsXmlSet, null, renderer)
        {
        }
        public override FieldType FieldType { get; } = FieldType.Parameter;
        public static bool operator ==(ParameterBase a, ParameterBase b)
        {
            // The casts to object force reference comparison, so this check and the null checks
            // below don't call this operator again.
            if ((object)a == (object)b)
            {
                return true;
            }
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            return a.Raw.SequenceEqual(b.Raw);
        }
        public static bool operator !=(ParameterBase a, ParameterBase b)
        {
            return !(a == b);
        }
        public override bool Equals(object obj)
        {
            // A non-ParameterBase argument becomes null through the `as` cast, and the operator
            // then returns false because this is never null.
            return (obj as ParameterBase) == this;
        }
        public override int GetHashCode()
        {
            // Each element's hash is folded in with XOR, which ignores order, so sequences that
            // SequenceEqual accepts always get the same hash.
            var hashCode = 1524216725;
            foreach (var xc in Raw)
            {
                hashCode ^= xc.GetHashCode();
            }
            return hashCode;
        }
    }
}

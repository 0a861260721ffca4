/*
 * Contract for anything that carries a single SSValue.
 */
#region Using Directives


#endregion

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public interface ISimpleSchemaValueContainer
    {
        SSValue Value { get; set; }
    }
}

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// One entry of an <see cref="ISimpleSchemaProvidence"/>: where a schema node was seen.
    /// </summary>
    public class NodeProvidence
    {
    }
}

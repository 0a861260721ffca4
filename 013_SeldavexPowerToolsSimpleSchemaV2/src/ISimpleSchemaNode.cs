/*
 * Contract for a named schema node with a namespace, path, alias and optional flag, which can be
 * refined from a NodeHint.
 */
namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public interface ISimpleSchemaNode : ISimpleSchemaValueContainer
    {
        string LocalName { get; set; }

        string NamespaceUri { get; set; }

        string Path { get; set; }

        string Alias { get; set; }

        bool IsOptional { get; set; }

        void Refine(NodeHint hint, RefinementOptions options = default(RefinementOptions));
    }
}

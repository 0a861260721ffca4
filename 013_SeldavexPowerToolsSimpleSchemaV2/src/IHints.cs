/*
 * Contract for a set of hints: fragment, node and aliasing hints plus enumeration paths, saved to
 * a file or stream and looked up by path.
 */
#region Using Directives

using System.Collections.Generic;
using System.IO;

#endregion

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public interface IHints
    {
        IList<FragmentHint> Fragments { get; }

        AliasingHints Aliasing { get; set; }

        IList<NodeHint> Nodes { get; }

        HashSet<string> EnumPaths { get; }

        void SaveFile(string fileName);

        void Save(Stream stream);

        FragmentHint FindFragment(string path);

        NodeHint GetNodeHint(string nodePath);
    }
}

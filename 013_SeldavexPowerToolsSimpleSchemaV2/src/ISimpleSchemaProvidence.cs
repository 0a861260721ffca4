/*
 * Contract for an enumerable collection of node providences that takes schemas keyed by file path,
 * merges other collections and saves to a file.
 */
#region Using Directives

using System.Collections.Generic;

#endregion

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public interface ISimpleSchemaProvidence : IEnumerable<NodeProvidence>
    {
        void Add(string filePath, ISimpleSchema schema);

        void Merge(params ISimpleSchemaProvidence[] toMerge);

        void SaveFile(string file);
    }
}

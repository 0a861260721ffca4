/*
 * Contract for a schema made of a root element and named fragments. It can be refined by hints or
 * by one or more other schemas under optional refinement options, then saved to a file or stream
 * with optional save options.
 */
#region Using Directives

using System.Collections.Generic;
using System.IO;

#endregion

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public interface ISimpleSchema
    {
        IList<SSFragment> Fragments { get; }

        SSElement Root { get; set; }

        void ApplyHints(IHints hints, RefinementOptions options = default(RefinementOptions));

        void Refine(ISimpleSchema otherSchema, RefinementOptions options = default(RefinementOptions));
        void Refine(IEnumerable<ISimpleSchema> otherSchemas, RefinementOptions options = default(RefinementOptions));

        void SaveFile(string fileName, SimpleSchemaSaveOptions options = default(SimpleSchemaSaveOptions));
        void Save(Stream stream, SimpleSchemaSaveOptions options = default(SimpleSchemaSaveOptions));
    }
}

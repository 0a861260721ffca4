/*
 * Contract that infers a schema from an XmlReader, with a settable set of paths to treat as
 * enumerations.
 */
#region Using Directives

using System.Collections.Generic;
using System.Xml;

#endregion

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public interface ISimpleSchemaInference
    {
        HashSet<string> EnumPaths { get; set; }

        ISimpleSchema InferSchema(XmlReader reader);
    }
}

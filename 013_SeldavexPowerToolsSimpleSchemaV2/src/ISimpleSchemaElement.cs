/*
 * Contract for something holding child elements and attributes, with flags that allow any further
 * elements or attributes and a value inherited from ISimpleSchemaValueContainer.
 */
#region Using Directives

using System.Collections.Generic;

#endregion

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public interface ISimpleSchemaElement : ISimpleSchemaValueContainer
    {
        bool RequiresElementSorting { get; }
        IList<SSElement> Elements { get; }
        IList<SSAttribute> Attributes { get; }

        bool AnyElements { get; set; }

        bool AnyAttributes { get; set; }
    }
}

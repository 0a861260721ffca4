/*
 * A relation whose name parts are read as an array and written one at a time or in bulk.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.Connections.Relations
{
    public interface IConnectionRelation
    {
        RelationValue[] GetValues();
        void SetValue(RelationParts singleType, string value);
        void SetValue(RelationValue value);
        void SetValues(IEnumerable<RelationValue> values);
    }
}

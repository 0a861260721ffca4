/*
 * An immutable pair of a relation part and its text value, shown by ToString as, for example,
 * (TableName - "Orders").
 */
#nullable enable

namespace Seldavex.PowerTools.Workbook.Connections.Relations;

public struct RelationValue
{
    public RelationParts Part { get; }
    public string Value { get; }

    public RelationValue(RelationParts part, string value)
    {
        Part = part;
        Value = value;
    }

    public override string ToString() => $"({Part} - \"{Value}\")";
}

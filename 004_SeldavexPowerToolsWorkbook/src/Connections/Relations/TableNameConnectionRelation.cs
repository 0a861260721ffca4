/*
 * Reads and rewrites the table component of the bracket-qualified table attributes behind one
 * relation group. NamingPattern must be assigned before GetValues or SetValue runs.
 * TableRelationHelper sets it right after construction. The values come from the first table
 * attribute that parses, while SetValue rewrites every table attribute in the group.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

#nullable enable

namespace Seldavex.PowerTools.Workbook.Connections.Relations;

public class TableNameConnectionRelation : ConnectionRelation
{
    public TableNameConnectionRelation(IRawDataSourceConnection connection, IEnumerable<DataConnectionRelation> ffsXmlSet) : base(connection, ffsXmlSet)
    {
    }

    internal QualifiedNamePattern NamingPattern { get; set; }

    /// <summary>
    /// The caller only passes a non-empty array, and index 0 holds the last component of the name.
    /// </summary>
    protected virtual RelationValue[] ParseParts(string[] parts)
    {
        return new[] { new RelationValue(RelationParts.TableName, parts[0]) };
    }

    public override RelationValue[] GetValues()
    {
        foreach (var ffsXml in FfsXmlSet)
        {
            // The result comes from the first non-empty table attribute that has a bracketed
            // component. Later attributes are not read, and if none parses, an empty array is
            // returned.
            foreach (var tableName in ffsXml.Table.NonEmptyAttributeValues())
            {
                var parts = NamingPattern.Parse(tableName);
                if (!parts.IsNullOrEmpty())
                {
                    return ParseParts(parts);
                }
            }
        }
        return Array.Empty<RelationValue>();
    }

    public override void SetValue(RelationParts part, string value)
    {
        if (part == RelationParts.TableName)
        {
            foreach (var ffsXml in FfsXmlSet)
            {
                foreach (var table in ffsXml.Table)
                {
                    // Only the last component changes, so "[dbo].[Orders]" set to "Sales" becomes
                    // "[dbo].[Sales]". A value without brackets is left unchanged.
                    table.Value = NamingPattern.SetQualifier(table.Value, value, 0); // NB: set first-level qualifier.
                }
            }
        }
        else
        {
            throw new ArgumentOutOfRangeException(nameof(part), part, "Unsupported qualified table name modification.");
        }
    }
}

/*
 * Extends the table name relation to expose and rewrite the schema component of bracket-qualified
 * table names. Anything other than the schema prefix goes to the base class.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

#nullable enable

namespace Seldavex.PowerTools.Workbook.Connections.Relations;

public class SchemaPrefixConnectionRelation : TableNameConnectionRelation
{
    public SchemaPrefixConnectionRelation(IRawDataSourceConnection connection, IEnumerable<DataConnectionRelation> ffsXmlSet) : base(connection, ffsXmlSet)
    {
    }

    protected override RelationValue[] ParseParts(string[] parts)
    {
        // A name with one component has no schema, so only the table name is returned.
        if (parts.Length < 2)
        {
            return base.ParseParts(parts);
        }
        // Parse puts the last component first, so "[dbo].[Orders]" gives the schema "dbo" from
        // index 1 and the table "Orders" from index 0.
        return new[] { new RelationValue(RelationParts.SchemaPrefix, parts[1]), new RelationValue(RelationParts.TableName, parts[0]) };
    }

    public override void SetValue(RelationParts part, string value)
    {
        if (part == RelationParts.SchemaPrefix)
        {
            foreach (var ffsXml in FfsXmlSet)
            {
                foreach (var table in ffsXml.Table)
                {
                    // Names with fewer than two components are left as they are by SetQualifier.
                    table.Value = NamingPattern.SetQualifier(table.Value, value, 1); // NB: set second-level qualifier.
                }
            }
        }
        else
        {
            base.SetValue(part, value);
        }
    }
}

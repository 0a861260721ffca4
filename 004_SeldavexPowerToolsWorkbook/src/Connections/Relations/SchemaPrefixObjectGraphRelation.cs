using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections.Relations
{
    /// <summary>
    /// This relation is used for scenarios when tableName can be split into two qualified names:
    /// <relation table='[schemaPrefix].[tableName]' /> 
    /// </summary>
    public class SchemaPrefixObjectGraphRelation : TableNameObjectGraphRelation
    {
        public SchemaPrefixObjectGraphRelation(RelationGRelation relation, QualifiedNamePattern namingPattern) : base(relation, namingPattern)
        {
        }

        protected override RelationValue[] ParseParts(string[] parts)
        {
            // With fewer than two parts there is no prefix, so only the table name is returned.
            if (parts.Length < 2)
            {
                return base.ParseParts(parts);
            }

            // Index 0 holds the table name and index 1 the schema prefix, matching the qualifier
            // indexes passed to SetQualifier.
            return new[]
            {
                new RelationValue(RelationParts.SchemaPrefix, parts[1]),
                new RelationValue(RelationParts.TableName, parts[0])
            };
        }

        public override void SetValue(RelationParts part, string value)
        {
            if (part == RelationParts.SchemaPrefix)
            {
                // Every table attribute is rewritten, not only the one GetValues read.
                foreach (var attribute in this.Relation.Table)
                {
                    // Here we assume that the schema prefix is always the second qualifier value
                    attribute.Value = this.NamingPattern.SetQualifier(attribute.Value, value, 1);
                }
            }
            else
            {
                // Any other part goes to the base, which throws for anything but TableName.
                base.SetValue(part, value);
            }
        }
    }
}

using System;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Connections.Relations
{
    /// <summary>
    /// This relation is the most common, where the workbook schema uses a property table
    /// that supports a namespace pattern [{namespace}].[{table}] or [{table}]
    /// <relation table='[SomeTable]' />
    /// <relation table='[PUBLIC].[SomeTable]' />
    /// </summary>
    public class TableNameObjectGraphRelation : ObjectGraphRelation
    {
        public TableNameObjectGraphRelation(RelationGRelation relation, QualifiedNamePattern namingPattern) : base(relation, namingPattern)
        {
        }

        /// <summary>
        /// GetValues only calls this with a non-empty array, and only the first part is read.
        /// </summary>
        protected virtual RelationValue[] ParseParts(string[] parts)
        {
            return new []
            {
                new RelationValue(RelationParts.TableName, parts[0])
            };
        }

        public override RelationValue[] GetValues()
        {
            // Only the first value that parses into at least one part is returned, and later
            // attributes are ignored.
            foreach (var value in this.Relation.Table.NonEmptyAttributeValues())
            {
                var parts = NamingPattern.Parse(value);

                // Values whose parse yields no parts are skipped rather than treated as an error.
                if (parts.IsNullOrEmpty())
                {
                    continue;
                }

                return ParseParts(parts);
            }

            // When no attribute parses, the result is an empty array, never null.
            return new RelationValue[0];
        }

        public override void SetValue(RelationParts part, string value)
        {
            // Only the table name can be replaced here, and subclasses handle other parts.
            if (part != RelationParts.TableName)
            {
                throw new ArgumentOutOfRangeException(nameof(part), part, "Unsupported qualified table name modification.");
            }

            // Every attribute is rewritten, including those GetValues skipped.
            foreach (var attribute in this.Relation.Table)
            {
                // Here we assume that the table name value is always the last qualifier value
                attribute.Value = this.NamingPattern.SetQualifier(attribute.Value, value, 0);
            }
        }
    }
}

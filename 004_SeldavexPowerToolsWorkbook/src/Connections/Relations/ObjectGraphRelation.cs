/*
 * Models a table relation that is backed by one object-graph relation, with a qualified-name
 * pattern kept for subclasses. The RelationValue overloads unpack each value and forward it to the
 * abstract part-based SetValue.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections.Relations
{
    public abstract class ObjectGraphRelation : IConnectionRelation
    {
        /// <summary>
        /// Not readonly, so subclasses may replace the relation after construction.
        /// </summary>
        protected RelationGRelation Relation;
        protected readonly QualifiedNamePattern NamingPattern;

        public abstract RelationValue[] GetValues();
        public abstract void SetValue(RelationParts parts, string value);

        public ObjectGraphRelation(RelationGRelation relation, QualifiedNamePattern namingPattern)
        {
            this.Relation = relation;
            this.NamingPattern = namingPattern;
        }

        public void SetValue(RelationValue value)
        {
            SetValue(value.Part, value.Value);
        }

        public void SetValues(IEnumerable<RelationValue> values)
        {
            // values must be non-null, because the foreach enumerates it directly with no null
            // check.
            foreach (RelationValue value in values) {
                SetValue(value);
            }
        }
    }
}

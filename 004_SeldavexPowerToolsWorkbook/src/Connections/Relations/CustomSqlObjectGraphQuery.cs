/*
 * Presents a single object-graph relation as a custom SQL query. The caption is read and written
 * through the relation's Name attributes and the SQL through its TypedValue.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections.Relations
{
    public class CustomSqlObjectGraphQuery :
        ICustomSqlQuery
    {
        private readonly RelationGRelation _relation;

        public CustomSqlObjectGraphQuery(RelationGRelation relation)
        {
            Guard.AgainstNull(relation, nameof(relation));
            _relation = relation;
        }

        public string Caption
        {
            // Reads the default non-empty name; the setter writes to every existing name value or
            // creates one.
            get => _relation.Name.DefaultNonEmptyValue();
            set => _relation.Name.SetAllOrCreateSingle(value);
        }

        public string QueryText
        {
            get => _relation.TypedValue;
            set => _relation.TypedValue = value;
        }

        public IEnumerable<DataConnectionRelation> Raw { get; }
    }
}

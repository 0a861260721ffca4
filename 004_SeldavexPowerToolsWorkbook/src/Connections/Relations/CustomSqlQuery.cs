/*
 * Presents a set of raw relation elements as one custom SQL query. It reads from the first
 * relation and writes to every relation, so the copies stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections.Relations
{
    public class CustomSqlQuery :
        ICustomSqlQuery
    {
        public CustomSqlQuery(IEnumerable<DataConnectionRelation> ffsXmlSet)
        {
            // The set must not be empty because both getters read Raw.First().
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));
            Raw = ffsXmlSet;
        }

        public string Caption
        {
            get => Raw.First().Name.DefaultNonEmptyValue();
            set
            {
                foreach (DataConnectionRelation relation in Raw) {
                    relation.Name.SetAllOrCreateSingle(value);
                }
            }
        }

        public string QueryText
        {
            // The query text is the first relation's raw element content rather than a typed
            // attribute.
            get => Raw.First().Untyped.Value;
            set
            {
                foreach (DataConnectionRelation relation in Raw) {
                    relation.Untyped.Value = value;
                }
            }
        }

        public IEnumerable<DataConnectionRelation> Raw { get; }
    }
}

/*
 * Models a table relation that is backed by one or more raw relation XML elements from a single
 * connection. Subclasses supply GetValues and the part-based SetValue. The RelationValue overloads
 * here only unpack each value's Part and Value and forward them to that abstract method, in
 * enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections.Relations
{
    public abstract class ConnectionRelation : IConnectionRelation
    {
        protected readonly IRawDataSourceConnection Connection;
        protected readonly IEnumerable<DataConnectionRelation> FfsXmlSet;

        public abstract RelationValue[] GetValues();
        public abstract void SetValue(RelationParts part, string value);

        public ConnectionRelation(IRawDataSourceConnection connection, IEnumerable<DataConnectionRelation> ffsXmlSet)
        {
            this.Connection = connection;

            // The relation set is checked before it is stored, but the connection is stored
            // without a check.
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));
            this.FfsXmlSet = ffsXmlSet;
        }

        public void SetValue(RelationValue value)
        {
            SetValue(value.Part, value.Value);
        }

        public void SetValues(IEnumerable<RelationValue> values)
        {
            // A null sequence means there is nothing to set, not an error.
            if (values == null)
                return;

            foreach (RelationValue value in values) {
                SetValue(value);
            }
        }

        public override string ToString()
        {
            // Each relation contributes its own text, separated by the platform newline, so two
            // relations give two lines.
            return String.Join(Environment.NewLine, FfsXmlSet.Select(r => r.ToString()));
        }
    }
}

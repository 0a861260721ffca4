using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Built-in record-count field; construction fails unless the column metadata marks it as that
    /// field.
    /// </summary>
    public sealed class NumberOfRecordsField : CalculatedField
    {
        /// <summary>
        /// Gets the column type of this instance.
        /// </summary>
        /// <value>The column type.</value>
        public override ColumnType ColumnType { get; } = ColumnType.NumberOfRecordsField;

        /// <summary>
        /// Initializes a new instance of the <see cref="NumberOfRecordsField"/> class.
        /// </summary>
        /// <param name="ffsXmlSet">One or both metadata records of this column.</param>
        /// <param name="ds">The data source for which this field is defined.</param>
        /// <param name="isDependencyColumn">if set to <c>true</c> [is dependency column].</param>
        internal NumberOfRecordsField(IEnumerable<Physical.Column> ffsXmlSet, DataSource ds, bool isDependencyColumn)
            : base(ffsXmlSet, ds, isDependencyColumn)
        {
            // The check runs after the base constructor, so it inspects the metadata set as the
            // base class stored it.
            if (!IsNumberOfRecordsField(this.FfsXmlSet))
            {
                throw new InvalidOperationException("Column is not the Tableau generated 'Number of Records' field.");
            }
        }

        /// <summary>
        /// Determines whether the specified column definition represents the 'Number of Records' field.
        /// </summary>
        /// <param name="ffsXmlSet">One or both column definitions produced by Tableau.</param>
        /// <returns><c>true</c> if the specified definition represents the 'Number of Records' field; otherwise, <c>false</c>.</returns>
        internal static bool IsNumberOfRecordsField(IEnumerable<Physical.Column> ffsXmlSet)
        {
            // A null or empty set is rejected here instead of returning false.
            Guard.AgainstNullOrEmpty(ffsXmlSet, "ffsXmlSet");

            // One matching record among the set is enough.
            return ffsXmlSet.Any(col => col.IsNumberOfRecordsField());
        }
    }
}

/*
 * Wraps column XML entries that describe a bin field and finds the column being binned.
 * OnColumnXmlReplaced checks the entries and caches their calculation elements, and the
 * constructor runs it once. GetBinnedColumn reads formula values from that cache and looks each
 * one up in the owning data source.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using System.Linq;

namespace Seldavex.PowerTools.Workbook
{
	public sealed class BinField : Column
	{
		public override ColumnType ColumnType { get; } = ColumnType.BinField;
		internal BinField([NotNull] [ItemNotNull] IEnumerable<Physical.Column> ffsXmlSet, DataSource ds, bool isDependencyColumn)
			: base(ffsXmlSet, ds, isDependencyColumn)
		{
			OnColumnXmlReplaced();
		}

		IEnumerable<Physical.Column.CalculationLocalType> _calcXmls;

		/// <summary>
		/// Throws unless at least one entry is flagged as a bin field, so a BinField never holds
		/// plain column XML.
		/// </summary>
		protected override void OnColumnXmlReplaced()
		{
			if (!IsBinField(FfsXmlSet))
				throw new InvalidOperationException("Column is not a bin field.");

			_calcXmls = FfsXmlSet.SelectMany(xCol => xCol.Calculation);
		}

		public ColumnBase GetBinnedColumn()
		{
			// Each formula value is treated as a column id with its brackets removed, e.g.
			// "[Sales]" is searched as Sales. The first hit in the same data source wins, and null
			// is returned when none resolves.
			foreach (var xCalcLocal in _calcXmls)
			{
				foreach (var id in xCalcLocal.Formula.NonEmptyAttributeValues())
				{
					var searchExpr = new ColumnReferenceString(DataSource.Name, id.UnwrapSquareBrackets(), false);
					var col = DataSource.FindColumn(searchExpr);
					if (col != null)
						return col;
				}
			}

			return null;
		}

		[ContractAnnotation("ffsXmlSet:null => halt")]
		internal static bool IsBinField([NotNull][ItemNotNull] IEnumerable<Physical.Column> ffsXmlSet)
		{
			Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

			return ffsXmlSet.Any(xCol => xCol.IsBinField());
		}
	}
}

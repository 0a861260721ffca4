/*
 * Exposes a calculated column's formula stored in its column XML entries. _calcXmls caches their
 * calculation elements, or stays empty when no element has both the expected class value and a
 * non-empty formula. Setting the formula creates missing elements and writes the value to every
 * element. Ad-hoc calculations refuse caption edits, formula edits and copying.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using System.Linq;

namespace Seldavex.PowerTools.Workbook
{
	public class CalculatedField : Column
	{
		public override ColumnType ColumnType { get; } = ColumnType.CalculatedField;
		internal CalculatedField([NotNull][ItemNotNull] IEnumerable<Physical.Column> ffsXmlSet, DataSource ds, bool isDependencyColumn)
			: base(ffsXmlSet, ds, isDependencyColumn)
		{
			OnColumnXmlReplaced();
		}

		private IEnumerable<Physical.Column.CalculationLocalType> _calcXmls;
		protected override void OnColumnXmlReplaced()
		{
			// With no qualifying formula the cache stays empty, so the getter returns an empty
			// string and the setter takes its creation path.
			if (HasCalculationFormula(FfsXmlSet))
			{
				_calcXmls = FfsXmlSet.SelectMany(xCol => xCol.Calculation);
			}
			else
			{
				_calcXmls = Array.Empty<Physical.Column.CalculationLocalType>();
			}
		}

		public override string Caption
		{
			get => base.Caption;
			set
			{
				if (this.IsAdHoc)
					throw new InvalidOperationException("Cannot change caption of ad-hoc calculations.");

				base.Caption = value;
			}
		}

		public bool IsAdHoc => FfsXmlSet.Any(xCol => xCol.IsAdhocCalculatedField());

		public string CalculationFormula
		{
			get
			{
				// Returns the first non-empty formula value found; values held by later elements
				// are never compared with it.
				foreach(var calcXml in _calcXmls)
				foreach (var formula in calcXml.Formula.NonEmptyAttributeValues())
					return formula;

				return string.Empty;
			}

			set
			{
				if (this.IsAdHoc)
					throw new InvalidOperationException("Cannot edit ad-hoc calculation formulas.");

				var formula = value ?? string.Empty;
				// When nothing was cached, each column without calculation elements gets one with
				// an empty formula, and the cache is rebuilt so the loop below has elements to
				// write to.
				if (_calcXmls.IsNullOrEmpty())
				{
					EnsureCalculationFormula(FfsXmlSet);
					_calcXmls = FfsXmlSet.SelectMany(xCol => xCol.Calculation);
				}

				// An unchanged formula leaves the XML and IsDirty untouched. A null or empty value
				// removes the formula from every element instead of storing an empty one.
				if (formula != CalculationFormula)
				{
					foreach (var calcXml in _calcXmls)
					{
						if (string.IsNullOrEmpty(formula))
						{
							calcXml.Formula = null;
						}
						else
						{
							calcXml.Formula.SetAllOrCreateSingle(formula);
						}
					}

					IsDirty = true;
				}
			}
		}

		/// <summary>
		/// Convert the calculation formula to a formula with human-readable display names.
		/// </summary>
		public string GetDisplayCalculationFormula()
			=> new CalculationFormulaParser(CalculationFormula).GetDisplayFormula(this.DataSource);

		/// <summary>
		/// Set the calculation formula from a human-readable formula using human-readible display names.
		/// </summary>
		public void SetFromDisplayCalculationFormula(string displayFormula)
		{
			// The parser maps display captions back to internal field and parameter names before
			// the regular setter runs, so the ad-hoc check and dirty tracking still apply.
			var parser = CalculationFormulaParser.FromDisplayFormula(DataSource, displayFormula);
			this.CalculationFormula = parser.Formula;
		}

		[ContractAnnotation("ffsXmlSet:null => halt")]
		internal static bool IsCalculatedField([NotNull][ItemNotNull] IEnumerable<Physical.Column> ffsXmlSet)
		{
			Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

			return ffsXmlSet.Any(xCol => xCol.IsCalculatedField());
		}

		private static bool HasCalculationFormula(
			[NotNull] [ItemNotNull] IEnumerable<Physical.Column> columns)
		{
			Guard.AgainstNullOrEmpty(columns, nameof(columns));

			foreach (var col in columns)
			{
				foreach (var calcXml in col.Calculation)
				{
					// An element counts only when it has both the class value and a non-empty
					// formula; either one alone is not enough.
					var hasClass = calcXml.Class.ContainsValue("tableau");
					var hasFormula = calcXml.Formula.NonEmptyAttributeValues().Any();

					if (hasClass && hasFormula)
						return true;
				}
			}

			return false;
		}

		private static void EnsureCalculationFormula(
			[NotNull][ItemNotNull] IEnumerable<Physical.Column> columns)
		{
			Guard.AgainstNullOrEmpty(columns, nameof(columns));

			foreach (var col in columns)
			{
				if (col.Calculation.IsNullOrEmpty())
				{
					var calcXml = new Physical.Column.CalculationLocalType();
					calcXml.Formula.SetSingleValue(string.Empty);
					calcXml.Class.SetSingleValue("tableau");

					col.Calculation = new []{ calcXml };
				}
			}
		}

		protected override ColumnBase Copy(DataSource destination)
		{
			if (this.IsAdHoc)
				throw new InvalidOperationException("Cannot copy ad-hoc calculated fields.");

			return base.Copy(destination);
		}

		/// <summary>
		/// Gets a value indicating whether the underlying calculation uses row level security.
		/// </summary>
		/// <value>
		///  <c>true</c> if the underlying calculation uses row level security; otherwise, <c>false</c>.
		/// </value>
		public bool HasRowLevelSecurity => FfsXmlSet.Any(xCol => xCol.HasRowLevelSecurity());
	}
}

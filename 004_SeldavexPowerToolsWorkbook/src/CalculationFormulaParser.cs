/*
 * Steps through a calculation formula one token at a time and rewrites field and parameter
 * references in place. Read pulls raw tokens from a CalculationTokenizer that shares the same
 * StringBuilder. It skips parentheses, commas and identifiers that cannot be parsed, while
 * tracking parenthesis depth. ReplaceField and ReplaceParameter splice new text over the current
 * token and move the tokenizer past it, so reading carries on after the inserted text. The static
 * helpers and the display-formula conversions each loop over Read, replace the matching references
 * and return the edited Formula.
 */
using System;
using System.Text;
using JetBrains.Annotations;
using Seldavex.PowerTools.Workbook.Parsers;

namespace Seldavex.PowerTools.Workbook
{
    public class CalculationFormulaParser
	{
		private readonly StringBuilder _formula;
	    private readonly CalculationTokenizer _tokenizer;
		private readonly bool _usesDisplayNames;
		private int _functionLevel;
		/// <summary>
		/// Holds the length of the current field or parameter token as written in the text, or -1
		/// when the current token is neither. The Replace methods use it to find the span to cut.
		/// </summary>
		private int _fieldTokenLength = -1;

		public CalculationFormulaParser(string formula, bool usesDisplayNames = false)
		{
			_formula = new StringBuilder(formula ?? string.Empty);
			_tokenizer = new CalculationTokenizer(_formula);
			_usesDisplayNames = usesDisplayNames;
		}

		public string Formula => _formula.ToString();

		public CalculationFormulaTokenType TokenType { get; private set; }
		[CanBeNull]
		public ColumnReferenceString Field { get; private set; }
		public string ParameterName { get; private set; }
		public string Value { get; private set; }
		public CalculationFunctionKind? FunctionKind { get; private set; }

		/// <summary>
		/// Counts every opening parenthesis seen so far, not only those that belong to function
		/// calls.
		/// </summary>
		public bool IsInFunction => _functionLevel > 0;

		private void ClearCurrentToken()
		{
			TokenType = CalculationFormulaTokenType.None;
			Field = ColumnReferenceString.Empty;
			ParameterName = null;
			Value = null;
			_fieldTokenLength = -1;
			FunctionKind = null;
		}

		public bool Read()
		{
			// Resetting first stops values from the previous token, such as Field or Value, from
			// carrying over to a token that does not set them.
			ClearCurrentToken();

			CalculationToken t;
			while (true)
			{
				t = _tokenizer.Next();

				switch (t.Kind)
				{
					case CalculationTokenKind.EOF:
						// Reached end of input
						return false;

					case CalculationTokenKind.OpenParen:
						_functionLevel++;
						break;

					case CalculationTokenKind.CloseParen:
						// Parenthesis may be unbalanced in the formula, we allow a closing paren
						// that is never opened.
						if (_functionLevel > 0)
							_functionLevel--;
						break;

					case CalculationTokenKind.Comma:
						break;

					case CalculationTokenKind.Comment:
						TokenType = CalculationFormulaTokenType.Comment;
						// Drops the first two characters of the comment text and keeps only what
						// follows the comment marker.
						Value = t.Value.Substring(2);
						return true;

					case CalculationTokenKind.Function:
						TokenType = CalculationFormulaTokenType.Function;
						Value = t.Value;
						FunctionKind = t.FunctionKind;
						return true;

					case CalculationTokenKind.Identifier:
						// If the formula has a field name like [Number of Records], some XML attributes
						// don't wrap the brackets in the column name, so the tokenizer treats it as [Number
						// and [of], which it can't parse as a valid field name. Workaround: check the
						// entire value string for a valid field name instead.
						var materializedField = t.Value;
						// A bare identifier such as Sales is wrapped as [Sales] before validation.
						// Identifiers that still do not form a valid reference are skipped and
						// reading continues.
						if (!materializedField.StartsWith("[", StringComparison.Ordinal))
						{
							materializedField = "[" + materializedField + "]";
						}

						var field = new ColumnReferenceString(materializedField, _usesDisplayNames);
						if (field.IsValid)
						{
							if (field.IsParameter)
							{
								TokenType = CalculationFormulaTokenType.Parameter;
								ParameterName = field.ColumnName;
							}
							else
							{
								TokenType = CalculationFormulaTokenType.Field;
								Field = field;
							}
							// Records the raw token length, not the wrapped one, so a replacement
							// removes exactly the characters present in the formula.
							_fieldTokenLength = t.Value.Length;
							return true;
						}
						break;

					case CalculationTokenKind.Keyword:
						TokenType = CalculationFormulaTokenType.Keyword;
						Value = t.Value;
						return true;

					case CalculationTokenKind.Operator:
						TokenType = CalculationFormulaTokenType.Operator;
						Value = t.Value;
						return true;

					case CalculationTokenKind.StringLiteral:
						TokenType = CalculationFormulaTokenType.StringLiteral;

						// The opening character is the delimiter, and a doubled delimiter inside
						// the literal stands for a single one. For example, 'it''s' has length 7,
						// so len is 5, and the result is it's.
						var delimiter = t.Value[0];
						var len = t.Value.Length - 2;
						// A two-character literal such as "" is reported with an empty value.
						if (len < 1)
						{
							// Empty string escape, ""
							Value = string.Empty;
							return true;
						}

						Value = t.Value.Substring(1, len)
							.Replace(new string(delimiter, 2), delimiter.ToString(),
								StringComparison.Ordinal); // unescape
						return true;

					default:
						break;
				}
			}
		}

		public void ReplaceParameter(string newParameterName)
		{
			if (TokenType != CalculationFormulaTokenType.Parameter)
				throw new InvalidOperationException("Current token is not a parameter.");

			if (!newParameterName.ContainsVisibleCharacters())
				throw new ArgumentException("Replacement parameter name must not be empty.", nameof(newParameterName));

			var tokenLen = _fieldTokenLength;
			// Assumes the tokenizer sits just past the current token. Example: in "[A]+1" after
			// reading [A], Position is 3 and tokenLen is 3, so start is 0. Inserting
			// "[Parameters].[B]" (16 characters) then moves Position to 3 - 3 + 16 = 16, right
			// before "+1".
			var start = _tokenizer.Position - tokenLen;

			_formula.Remove(start, tokenLen);
			var replacement = $"[Parameters].[{newParameterName}]";
			_formula.Insert(start, replacement);

			_tokenizer.Position = _tokenizer.Position - tokenLen + replacement.Length;
			ParameterName = newParameterName;
		}

		public void ReplaceField(string newDataSourceName, string newColumnName, bool usesDisplayNames = false)
		{
			if (TokenType != CalculationFormulaTokenType.Field)
				throw new InvalidOperationException("Current token is not a field.");

			if (newDataSourceName != null && !newDataSourceName.ContainsVisibleCharacters())
				throw new ArgumentException("Replacement data source name must not be empty. Use null if you want the data source to be implicit.", nameof(newDataSourceName));

			if (!newColumnName.ContainsVisibleCharacters())
				throw new ArgumentException("Replacement column name must not be empty.", nameof(newColumnName));

			var tokenLen = _fieldTokenLength;
			var start = _tokenizer.Position - tokenLen;

			_formula.Remove(start, tokenLen);
			// A null data source name becomes an empty one, and brackets are stripped from the
			// column name before it is passed on.
			var replacement = new ColumnReferenceString(newDataSourceName ?? string.Empty, newColumnName.UnwrapSquareBrackets(), usesDisplayNames);
			_formula.Insert(start, replacement);

			// As in ReplaceParameter, Position moves past the inserted reference so the next Read
			// continues in the unchanged remainder of the formula.
			_tokenizer.Position = _tokenizer.Position - tokenLen + replacement.ToString().Length;
			this.Field = replacement;
		}

		/// <summary>
		/// Replace the first part of a field reference in a formula, such as renaming a datasource.
		/// </summary>
		/// <param name="formula">The formula.</param>
		/// <param name="dataSourceName">Name of the data source.</param>
		/// <param name="newDataSourceName">New name of the data source.</param>
		public static string ReplaceDataSourceReferences([CanBeNull] string formula, string dataSourceName, string newDataSourceName)
		{
			if (formula == null)
				return null;

			var parser = new CalculationFormulaParser(formula);
			while (parser.Read())
			{
				if(parser.TokenType == CalculationFormulaTokenType.Field)
				{
					// Uses an ordinal comparison, so data source names that differ only in case
					// are not renamed.
					if (dataSourceName.Equals(parser.Field.DataSourceName, StringComparison.Ordinal))
					{
						parser.ReplaceField(newDataSourceName, parser.Field.ColumnName);
					}
				}
			}

			return parser.Formula;
		}

		/// <summary>
		/// Replace parameter references in a calculation formula.
		/// </summary>
		/// <param name="formula">The formula.</param>
		/// <param name="parameterName">The name of the parameter.</param>
		/// <param name="newParameterName">The new name of the parameter.</param>
		public static string ReplaceParameterReferences([CanBeNull] string formula, string parameterName, string newParameterName)
		{
			if (formula == null)
				return null;

			var parser = new CalculationFormulaParser(formula);
			while (parser.Read())
			{
				if (parser.TokenType == CalculationFormulaTokenType.Parameter)
				{
					if (parameterName.Equals(parser.ParameterName, StringComparison.Ordinal))
					{
						parser.ReplaceParameter(newParameterName);
					}
				}
			}

			return parser.Formula;
		}

		internal static string ReplaceColumnReferences([CanBeNull] string formula, Func<ColumnReferenceString, ColumnReferenceString> replacer)
		{
			if (formula == null)
				return null;

			var parser = new CalculationFormulaParser(formula);
			while (parser.Read())
			{
				if (parser.TokenType == CalculationFormulaTokenType.Field)
				{
					var replacement = replacer(parser.Field);
					// The replacer can return Empty, or the same reference, to leave a field
					// alone; any other result rewrites the text.
					if (replacement != ColumnReferenceString.Empty && replacement != parser.Field)
					    parser.ReplaceField(replacement.DataSourceName, replacement.ColumnName);
				}
			}

			return parser.Formula;
		}

		internal string GetDisplayFormula(ICalculationFormulaContext context)
		{
			// A separate parser works on a fresh builder built from the current text, so this
			// instance's formula and read position stay as they were.
			var parser = new CalculationFormulaParser(this.Formula);
			while (parser.Read())
			{
				switch (parser.TokenType)
				{
					case CalculationFormulaTokenType.Parameter:
						var param = context.FindParameter(parser.ParameterName, false);
						if (param != null)
						{
							parser.ReplaceParameter(param.ParameterCaption);
						}

						break;

					case CalculationFormulaTokenType.Field:
						var field = context.FindField(parser.Field);
						if (field != null)
						{
							// Fields from the context's own data source are written without a data
							// source part; other fields carry their data source caption.
							if (field.DataSourceName == context.DataSourceName)
							{
								// Same datasource - implicit
								parser.ReplaceField(null, field.FieldCaption, true);
							}
							else
							{
								// Different datasource
								parser.ReplaceField(field.DataSourceCaption, field.FieldCaption, true);
							}
						}

						break;
				}
			}

			return parser.Formula;
		}

		internal static CalculationFormulaParser FromDisplayFormula(ICalculationFormulaContext context, string displayFormula)
		{
			// Tokenizes the display formula with display names enabled and swaps each resolved
			// reference for its internal name.
			var parser = new CalculationFormulaParser(displayFormula, true);
			while (parser.Read())
			{
				switch (parser.TokenType)
				{
					case CalculationFormulaTokenType.Parameter:
						var param = context.FindParameter(parser.ParameterName, true);
						if (param != null)
						{
							parser.ReplaceParameter(param.ParameterName);
						}
						break;

					case CalculationFormulaTokenType.Field:
						var field = context.FindField(parser.Field);
						if (field != null)
						{
							if (field.DataSourceName == context.DataSourceName)
							{
								// Same datasource - implicit
								parser.ReplaceField(null, field.FieldName);
							}
							else
							{
								// Different datasource
								parser.ReplaceField(field.DataSourceName, field.FieldName);
							}
						}
						else
						{
							// Attempt to resolve the field as a parameter. Ambiguity here is possible, but will lead to an
							// error if the reference is incorrect.
							var fieldAsParameter = context.FindParameter(parser.Field.ColumnName, true);
							// The reference was read as a field, so TokenType is switched to
							// Parameter first; otherwise ReplaceParameter's token check would
							// throw.
							if (fieldAsParameter != null)
							{
								parser.TokenType = CalculationFormulaTokenType.Parameter;
								parser.ReplaceParameter(fieldAsParameter.ParameterName);
							}
						}

						break;
				}
			}

			return parser;
		}

		/// <summary>
		/// These public entry points wrap the DataSource in a CalculationFormulaContextV1 and call
		/// the internal overloads.
		/// </summary>
		public static CalculationFormulaParser FromDisplayFormula(DataSource context, string displayFormula)
			=> FromDisplayFormula(new CalculationFormulaContextV1(context), displayFormula);

		public string GetDisplayFormula(DataSource context)
			=> GetDisplayFormula(new CalculationFormulaContextV1(context));
	}
}

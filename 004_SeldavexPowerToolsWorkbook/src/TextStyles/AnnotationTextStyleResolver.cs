/*
 * Wraps a text style so that most unset properties are looked up, each time they are read, through
 * the annotation formatting, the sheet's worksheet font, the workbook worksheet font and sometimes
 * the workbook default font, and then through the workbook style theme. Resolve only wraps the
 * style and copies no values, so later formatting changes on the worksheet or workbook show up on
 * the next read. A value set on the wrapped style is always returned first.
 */
using System.Drawing;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
	/// <summary>
	/// Resolves how text would be styled and aligned in a live Tableau environment. Overrides properties of the
	/// provided <see cref="IFormattedTextStyle"/> with values from the sheet or workbook in which the text is being
	/// used. This text style object may be live, so changes to the underlying worksheet- or workbook-level formatting
	/// will also change the resulting style value.
	/// </summary>
	internal class AnnotationTextStyleResolver : IFormattedTextStyleResolver
	{
		private readonly Worksheet _worksheet;

		public AnnotationTextStyleResolver(Worksheet worksheet)
		{
			_worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));
		}

		/// <summary>
		/// Returns a new wrapper on each call; two calls for the same style give separate objects
		/// that read the same sources.
		/// </summary>
		public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
		{
			Guard.AgainstNull(textStyle, nameof(textStyle));
			return new LiveTextStyle(_worksheet, textStyle);
		}

		private class LiveTextStyle : IFormattedTextStyle
		{
			private readonly Worksheet _worksheet;
			private readonly IFormattedTextStyle _inner;

			/// <summary>
			/// Evaluated on every access; it is null when the worksheet or its workbook is missing,
			/// and then the last step of each chain yields null.
			/// </summary>
			private IStyleTheme StyleThemeValues => _worksheet?.Workbook?.StyleThemeValues;

			public LiveTextStyle(Worksheet worksheet, IFormattedTextStyle inner)
			{
				_worksheet = worksheet;
				_inner = inner;
			}

			public string FontName
			{
				get
				{
					// For example, when the inner style, the annotation font and the sheet's
					// worksheet font all have no family, the workbook worksheet font family is
					// used. The theme is consulted only when every formatting level is null.
					return _inner.FontName ??
							_worksheet.Formatting.Annotations.TextFont.FontFamily ??
							_worksheet.Formatting.Sheet.Worksheet.Font.FontFamily ??
							_worksheet.Workbook.Formatting.WorksheetFont.FontFamily ??
							_worksheet.Workbook.Formatting.DefaultFont.FontFamily ??
							StyleThemeValues?.AnnotationTextFont.FontName;
				}
			}

			public int? FontSize
			{
				get
				{
					// This chain has no workbook default font step, unlike FontName and FontColor.
					return _inner.FontSize ??
							_worksheet.Formatting.Annotations.TextFont.FontSize ??
							_worksheet.Formatting.Sheet.Worksheet.Font.FontSize ??
							_worksheet.Workbook.Formatting.WorksheetFont.FontSize ??
							StyleThemeValues?.AnnotationTextFont.FontSize;
				}
			}

			public bool? Bold
			{
				get
				{
					return _inner.Bold ??
							_worksheet.Formatting.Annotations.TextFont.Bold ??
							_worksheet.Formatting.Sheet.Worksheet.Font.Bold ??
							_worksheet.Workbook.Formatting.WorksheetFont.Bold ??
							StyleThemeValues?.AnnotationTextFont.Bold;
				}
			}

			public bool? Italic
			{
				get
				{
					return _inner.Italic ??
							_worksheet.Formatting.Annotations.TextFont.Italic ??
							_worksheet.Formatting.Sheet.Worksheet.Font.Italic ??
							_worksheet.Workbook.Formatting.WorksheetFont.Italic ??
							StyleThemeValues?.AnnotationTextFont.Italic;
				}
			}

			public bool? Underline
			{
				get
				{
					return _inner.Underline ??
							_worksheet.Formatting.Annotations.TextFont.Underline ??
							_worksheet.Formatting.Sheet.Worksheet.Font.Underline ??
							_worksheet.Workbook.Formatting.WorksheetFont.Underline ??
							StyleThemeValues?.AnnotationTextFont.Underline;
				}
			}

			public FontAlignment? Alignment
			{
				get
				{
					// Alignment skips the sheet and workbook font levels. Only the annotation text
					// alignment, converted by ToFontAlignment, sits between the inner style and
					// the theme.
					FontAlignment? result = _inner.Alignment;
					if (result == null)
					{
						result = _worksheet.Formatting.Annotations.TextAlignment.ToFontAlignment();
					}

					// Null when no earlier level sets an alignment and the theme is unavailable.
					return result ?? StyleThemeValues?.AnnotationTextAlignment;
				}
			}

			public Color? FontColor
			{
				get
				{
					// Uses the same five formatting levels as FontName, including the workbook
					// default font, before falling back to the theme.
					return _inner.FontColor ??
							_worksheet.Formatting.Annotations.TextFont.Color ??
							_worksheet.Formatting.Sheet.Worksheet.Font.Color ??
							_worksheet.Workbook.Formatting.WorksheetFont.Color ??
							_worksheet.Workbook.Formatting.DefaultFont.Color ??
							StyleThemeValues?.AnnotationTextFont.Color;
				}
			}
		}
	}
}

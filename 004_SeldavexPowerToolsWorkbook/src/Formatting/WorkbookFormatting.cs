/*
 * Exposes workbook-level formatting through providers, each bound to a style rule element and
 * attribute. The constructor creates all providers and then, if the workbook has styles, loads
 * each one's current value from them. Setting a property changes only provider state; nothing
 * reaches the workbook until Save passes the full provider list, including those nested in the
 * drop-line and reference-line groups, to StyleSaving with the workbook as the only container.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Represents the formatting of a workbook.
    /// </summary>
    internal class WorkbookFormatting : IWorkbookFormatting
    {
        private readonly Physical.Workbook _workbook;

        /// <summary>
        /// Kept private because it is exposed as the nullable colour `AxisTickColor`; it shares the
        /// Axis element with `AxisRulers`.
        /// </summary>
        private readonly StyleFormatColorOption _axisTickColor;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkbookFormatting"/> object.
        /// </summary>
        /// <param name="workbook">The <see cref="Physical.Workbook"/> object from which to read the workbook's formatting.</param>
        public WorkbookFormatting([DisallowNull] Physical.Workbook workbook)
        {
            _workbook = Guard.AgainstNull(workbook, nameof(workbook));

            DashboardTitleFont = new FontStyle(StyleRuleElement.DashTitle);

            DefaultFont = new FontFamilyAndColorStyle(StyleRuleElement.All);

            StoryboardTitleFont = new FontStyle(StyleRuleElement.StoryTitle);

            TooltipFont = new FontStyle(StyleRuleElement.Tooltip);

            WorksheetFont = new FontStyle(StyleRuleElement.Worksheet);

            WorksheetTitleFont = new FontStyle(StyleRuleElement.Title);

            ReferenceLines = new ReferenceLineFormatting(StyleRuleFormatScope.None);

            DropLines = new DropLineFormatting(StyleRuleFormatScope.None);

            GridLines = new Line(StyleRuleElement.GridLine);

            ZeroLines = new Line(StyleRuleElement.ZeroLine);

            AxisRulers = new Line(StyleRuleElement.Axis);

            _axisTickColor = new StyleFormatColorOption(StyleRuleElement.Axis, StyleRuleFormatAttr.TickColor);

            // With no styles, providers keep the values they were given when constructed.
            if (!_workbook.Style.IsNullOrEmpty())
            {
                // All properties must already be assigned here, since `GetFormatProviders` reads
                // them; moving this loop earlier would put nulls in the list.
                foreach (var provider in GetFormatProviders())
                {
                    provider.Load(_workbook.Style);
                }
            }
        }

        /// <inheritdoc/>
        public FontStyle DashboardTitleFont { get; }

        /// <inheritdoc/>
        public FontFamilyAndColorStyle DefaultFont { get; }

        /// <inheritdoc/>
        public FontStyle StoryboardTitleFont { get; }

        /// <inheritdoc/>
        public FontStyle TooltipFont { get; }

        /// <inheritdoc/>
        public FontStyle WorksheetFont { get; }

        /// <inheritdoc/>
        public FontStyle WorksheetTitleFont { get; }

        /// <inheritdoc/>
        public Line GridLines { get; }

        /// <inheritdoc/>
        public ReferenceLineFormatting ReferenceLines { get; }

        /// <inheritdoc/>
        public DropLineFormatting DropLines { get; }

        /// <inheritdoc/>
        public Line ZeroLines { get; }

        /// <inheritdoc/>
        public Line AxisRulers { get; }

        /// <inheritdoc/>
        public Color? AxisTickColor
        {
            get => _axisTickColor.Value;
            set => _axisTickColor.Value = value;
        }

        /// <summary>
        /// Builds a fresh array on every call, flattening the group providers after the single
        /// ones. Save materialises it with `ToList` because SetStyles enumerates providers
        /// repeatedly.
        /// </summary>
        private IEnumerable<StyleFormatProvider> GetFormatProviders()
            => new StyleFormatProvider[]
                {
                    DashboardTitleFont,
                    DefaultFont,
                    StoryboardTitleFont,
                    TooltipFont,
                    WorksheetFont,
                    WorksheetTitleFont,
                    GridLines,
                    ZeroLines,
                    AxisRulers,
                    _axisTickColor
                }.Concat( // Needed to format interface implementations
                    new IStyleFormatProviderGroup[]
                    {
                        DropLines,
                        ReferenceLines
                    }.SelectMany(x => x.GetStyleFormatProviders()));

        /// <summary>
        /// Writes the formatting back to the workbook's styles.
        /// </summary>
        internal void Save()
            => StyleSaving.SetStyles<Physical.Workbook, StylesheetStyle>(GetFormatProviders().ToList(), new[] { _workbook });
    }
}

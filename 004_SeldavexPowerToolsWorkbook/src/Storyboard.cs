using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Seldavex.PowerTools.Workbook.Dashboards;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Parameters;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Internals;
using FontStyle = Seldavex.PowerTools.Workbook.Formatting.FontStyle;
using DashboardLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType.DashboardLocalType;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// A story: a dashboard element marked as a storyboard, whose flipboard holds the story points; each
    /// point shows one sheet.
    /// </summary>
    public sealed class Storyboard : Sheet, IFfsXmlWrapper<DashboardLocalType>, ICopyable<Storyboard>, IBufferChanges
    {
        private IEnumerable<DashboardLocalType> _ffsXmlSet;
        private Lazier<ZoneItemNamingContainer> _items;
        private Lazier<StoryboardFormatting> _formatting;

        internal Storyboard(IEnumerable<DashboardLocalType> ffsXmlSet, TableauFile workbook)
            : base(workbook)
        {
            FfsXmlSet = ffsXmlSet;
        }

        public override SheetType SheetType { get; } = SheetType.Storyboard;

        private IEnumerable<DashboardLocalType> FfsXmlSet
        {
            get { return _ffsXmlSet; }
            set
            {
                Guard.AgainstNullOrEmpty(value, nameof(value));
                _ffsXmlSet = value.ToArray();
                _items = new Lazier<ZoneItemNamingContainer>(Workbook.XFile.LoadOptions,
                    () => new ZoneItemNamingContainer(this, _ffsXmlSet.Cast<IDashboardLayoutCommonDefinition>().ToArray()).Initialize());
                _formatting = new Lazier<StoryboardFormatting>(Workbook.XFile.LoadOptions, () => new StoryboardFormatting(_ffsXmlSet));
            }
        }

        IEnumerable<DashboardLocalType> IFfsXmlWrapper<DashboardLocalType>.FfsXmlSet
        {
            get { return FfsXmlSet; }
            set { FfsXmlSet = value; }
        }

        /// <summary>The zones of the story (flipboard, navigator, descriptions, title).</summary>
        public ZoneItemCollection Items => _items.Value.Items;

        /// <summary>The story points, in order.</summary>
        public StoryPointCollection StoryPoints
        {
            get
            {
                var flipboards = FfsXmlSet
                    .Cast<IDashboardLayoutCommonDefinition>()
                    .SelectMany(d => d.GetAllZones())
                    .SelectMany(z => z.Flipboard)
                    .ToList();
                return new StoryPointCollection(flipboards, this);
            }
        }

        public StoryboardFormatting Formatting => _formatting.Value;

        public override string Name
        {
            get { return FfsXmlSet.First().Name.DefaultNonEmptyValue(); }
            protected set
            {
                if (!value.ContainsVisibleCharacters())
                {
                    throw new ArgumentException("Name must contain visible characters.", nameof(value));
                }

                foreach (var storyboard in FfsXmlSet)
                {
                    storyboard.Name.SetAllOrCreateSingle(value);
                }
            }
        }

        public override Color TabColor
        {
            get { return TabColorManager.GetTabColor(WindowFfsXmlSet); }
            set
            {
                TabColorManager.SetTabColor(this as ISheet, WindowFfsXmlSet, value, windowSet => ResetWindowCache());
            }
        }

        public override FormattedTextBlock Title
        {
            get
            {
                var title = FfsXmlSet.SelectMany(d => d.LayoutOptions).SelectMany(o => o.Title).FirstOrDefault();
                return title != null
                    ? new FormattedTextBlock(title.FormattedText, new TextStyles.StoryboardTitleStyleResolver(this), this, false)
                    : new FormattedTextBlock(new TextStyles.StoryboardTitleStyleResolver(this), this) { "<Sheet Name>" };
            }
        }

        /// <summary>The sheets the story points show.</summary>
        internal override IEnumerable<Sheet> GetChildSheets()
        {
            return StoryPoints
                .Select(p => p.Sheet as Sheet)
                .Where(sheet => sheet != null)
                .Distinct();
        }

        [Obsolete("Use GetDataSources() instead.")]
        public override IEnumerable<DataSource> GetDataSources(TraversalStyle traversal = TraversalStyle.Shallow)
        {
            var results = new List<DataSource>();
            var search = new DependencySearch();
            search.Scope.AddSheet(this);
            search.DataSourceFound += (s, e) =>
            {
                if (e.DataSource != null && !results.Contains(e.DataSource))
                {
                    results.Add(e.DataSource);
                }
            };
            search.Execute();
            return results;
        }

        [Obsolete("Use GetParameters() instead.")]
        public override IEnumerable<Parameter> GetParameters(TraversalStyle traversal = TraversalStyle.Shallow)
        {
            var results = new List<Parameter>();
            var search = new DependencySearch();
            search.Scope.AddSheet(this);
            search.ParameterFound += (s, e) =>
            {
                if (e.Parameter != null && !results.Contains(e.Parameter))
                {
                    results.Add(e.Parameter);
                }
            };
            search.Execute();
            return results;
        }

        protected override Sheet Copy(TableauFile destination)
        {
            Guard.AgainstNull(destination, nameof(destination));
            ((IBufferChanges)this).FlushChanges();
            return new Storyboard(FfsXmlSet.Select(d => (DashboardLocalType)d.Clone()), destination);
        }

        public Storyboard CopyTo(TableauFile destination, bool force = false)
        {
            return (Storyboard)base.CopyTo(destination, Name, force);
        }

        public Storyboard CopyTo(TableauFile destination, string newName, bool force = false)
        {
            return (Storyboard)base.CopyTo(destination, newName, force);
        }

        void IBufferChanges.FlushChanges()
        {
            if (_formatting.IsValueCreated)
            {
                _formatting.Value.Save();
            }
        }
    }

    /// <summary>The fonts and alignments of a story's title and point descriptions.</summary>
    public sealed class StoryboardFormatting
    {
        private readonly IEnumerable<DashboardLocalType> _ffsXmlSet;
        private readonly StyleFormatEnumOption<HorizontalTextAlignment> _titleAlignment;

        internal StoryboardFormatting(IEnumerable<DashboardLocalType> ffsXmlSet)
        {
            _ffsXmlSet = ffsXmlSet;
            TitleFont = new FontStyle(StyleRuleElement.StoryTitle);
            _titleAlignment = new StyleFormatEnumOption<HorizontalTextAlignment>(StyleRuleElement.StoryTitle, StyleRuleFormatAttr.TextAlign);
            DescriptionFont = new FontStyle(StyleRuleElement.StoryDescription);
            DescriptionAlignment = new TextAlignment(StyleRuleElement.StoryDescription);

            var styles = _ffsXmlSet.SelectMany(x => x.Style);
            if (!styles.IsNullOrEmpty())
            {
                foreach (var provider in GetFormatProviders())
                {
                    provider.Load(styles);
                }
            }
        }

        public FontStyle TitleFont { get; }

        public HorizontalTextAlignment? TitleAlignment
        {
            get { return _titleAlignment.Value; }
            set { _titleAlignment.Value = value; }
        }

        public FontStyle DescriptionFont { get; }

        public TextAlignment DescriptionAlignment { get; }

        private IEnumerable<StyleFormatProvider> GetFormatProviders()
        {
            return new StyleFormatProvider[] { TitleFont, _titleAlignment, DescriptionFont, DescriptionAlignment };
        }

        internal void Save()
        {
            StyleSaving.SetStyles<DashboardLocalType, StylesheetStyle>(GetFormatProviders().ToList(), _ffsXmlSet);
        }
    }
}

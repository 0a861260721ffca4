using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Seldavex.PowerTools.Workbook.Cards;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Parameters;
using Seldavex.PowerTools.Workbook.TextStyles;
using Seldavex.PowerTools.Workbook.Internals;
using WorksheetLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// A worksheet: its fields, panes, cards, annotations and formatting, over the feature-flag variants of
    /// one worksheet element. Edits to the parts are written back when the workbook is saved.
    /// </summary>
    public sealed class Worksheet : Sheet, IFfsXmlWrapper<WorksheetLocalType>, ICopyable<Worksheet>, IBufferChanges
    {
        private IEnumerable<WorksheetLocalType> _ffsXmlSet;
        private Lazier<WorksheetFieldCollection> _fields;
        private Lazier<PaneCollection> _panes;
        private Lazier<AnnotationCollection> _annotations;
        private Lazier<WorksheetCardsContainer> _cards;
        private Lazier<WorksheetFormatting> _formatting;

        internal Worksheet(IEnumerable<WorksheetLocalType> ffsXmlSet, TableauFile workbook)
            : base(workbook)
        {
            FfsXmlSet = ffsXmlSet;
        }

        public override SheetType SheetType { get; } = SheetType.Worksheet;

        internal IEnumerable<WorksheetLocalType> FfsXmlSet
        {
            get { return _ffsXmlSet; }
            set
            {
                Guard.AgainstNullOrEmpty(value, nameof(value));
                _ffsXmlSet = value.ToArray();
                _fields = new Lazier<WorksheetFieldCollection>(Workbook.XFile.LoadOptions, () =>
                {
                    var fields = new WorksheetFieldCollection(this);
                    fields.Load();
                    return fields;
                });
                _panes = new Lazier<PaneCollection>(Workbook.XFile.LoadOptions, () =>
                {
                    var panes = new PaneCollection(this);
                    panes.Load();
                    return panes;
                });
                _annotations = new Lazier<AnnotationCollection>(Workbook.XFile.LoadOptions, () => new AnnotationCollection(this));
                _cards = new Lazier<WorksheetCardsContainer>(Workbook.XFile.LoadOptions, () => new WorksheetCardsContainer(this));
                _formatting = new Lazier<WorksheetFormatting>(Workbook.XFile.LoadOptions, () =>
                {
                    var formatting = new WorksheetFormatting(this, Fields, Annotations, Cards);
                    formatting.Load();
                    return formatting;
                });
            }
        }

        IEnumerable<WorksheetLocalType> IFfsXmlWrapper<WorksheetLocalType>.FfsXmlSet
        {
            get { return FfsXmlSet; }
            set { FfsXmlSet = value; }
        }

        public WorksheetFieldCollection Fields => _fields.Value;

        public PaneCollection Panes => _panes.Value;

        public AnnotationCollection Annotations => _annotations.Value;

        public WorksheetCardsContainer Cards => _cards.Value;

        public WorksheetFormatting Formatting => _formatting.Value;

        public override string Name
        {
            get { return FfsXmlSet.First().Name.DefaultNonEmptyValue(); }
            protected set
            {
                if (!value.ContainsVisibleCharacters())
                {
                    throw new ArgumentException("Name must contain visible characters.", nameof(value));
                }

                foreach (var worksheet in FfsXmlSet)
                {
                    worksheet.Name.SetAllOrCreateSingle(value);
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

        /// <summary>The title of the worksheet, or "&lt;Sheet Name&gt;" when it sets none.</summary>
        public override FormattedTextBlock Title
        {
            get
            {
                var title = FfsXmlSet.SelectMany(w => w.LayoutOptions).SelectMany(o => o.Title).FirstOrDefault();
                if (title != null)
                {
                    return new FormattedTextBlock(title.FormattedText, new WorksheetTitleStyleResolver(this), this, false);
                }

                return new FormattedTextBlock(new WorksheetTitleStyleResolver(this), this) { "<Sheet Name>" };
            }
        }

        /// <summary>The caption text of the worksheet, empty when it has none.</summary>
        public FormattedTextBlock Caption
        {
            get
            {
                var caption = FfsXmlSet.SelectMany(w => w.LayoutOptions).SelectMany(o => o.Caption).FirstOrDefault();
                return caption != null
                    ? new FormattedTextBlock(caption.FormattedText, new WorksheetCaptionStyleResolver(this), this, false)
                    : new FormattedTextBlock(new WorksheetCaptionStyleResolver(this), this);
            }
        }

        /// <summary>True when the worksheet's window is hidden (the sheet shows only inside dashboards or stories).</summary>
        public bool IsHidden
        {
            get { return WorksheetHideShowManager.GetIsHidden(Workbook.Version.ProductVersion, WindowFfsXmlSet); }
        }

        public void Hide()
        {
            WorksheetHideShowManager.Hide(Workbook.Version.ProductVersion, WindowFfsXmlSet);
            ResetWindowCache();
        }

        public void Unhide()
        {
            WorksheetHideShowManager.Unhide(Workbook.Version.ProductVersion, WindowFfsXmlSet, Name, Workbook.XFile.Workbook,
                window => ResetWindowCache());
            ResetWindowCache();
        }

        /// <summary>The dashboards and stories that show this worksheet.</summary>
        public IEnumerable<Dashboard> GetDashboards()
        {
            return Workbook.Dashboards.Where(d => d.GetWorksheetNames().Contains(Name, SeldavexConstants.CaseSensitiveStringComparer));
        }

        /// <summary>The map sources named by the worksheet's map options.</summary>
        public IEnumerable<MapSource> GetMapSources()
        {
            var names = FfsXmlSet
                .SelectMany(w => w.Table)
                .SelectMany(t => t.View)
                .SelectMany(v => v.MapSources)
                .SelectMany(ms => ms.MapSource)
                .SelectMany(m => m.Name.NonEmptyAttributeValues())
                .Distinct();
            return names.Select(n => Workbook.MapSources[n]).Where(m => m != null);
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
            return new Worksheet(FfsXmlSet.Select(w => (WorksheetLocalType)w.Clone()), destination);
        }

        public Worksheet CopyTo(TableauFile destination, bool force = false)
        {
            return (Worksheet)base.CopyTo(destination, Name, force);
        }

        public Worksheet CopyTo(TableauFile destination, string newName, bool force = false)
        {
            return (Worksheet)base.CopyTo(destination, newName, force);
        }

        void IBufferChanges.FlushChanges()
        {
            if (_panes.IsValueCreated)
            {
                ((IBufferChanges)_panes.Value).FlushChanges();
            }

            if (_annotations.IsValueCreated)
            {
                ((IBufferChanges)_annotations.Value).FlushChanges();
            }

            if (_formatting.IsValueCreated)
            {
                _formatting.Value.Save();
            }
        }
    }
}

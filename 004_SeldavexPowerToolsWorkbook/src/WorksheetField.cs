using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Provides access to the properties of a Workbook field.
    /// </summary>
    public sealed class WorksheetField : IStyleFormatProviderGroup
    {
        private readonly Worksheet _worksheet;
        private IEnumerable<Seldavex.PowerTools.Workbook.Physical.ColumnInstance> _ffsXmlSet;

        internal WorksheetField(ColumnReferenceString id, DataSource dataSource, Worksheet worksheet,
            IEnumerable<Seldavex.PowerTools.Workbook.Physical.ColumnInstance> ffsXmlSet,
            WorksheetFieldType type)
        {
            if (!id.IsValid)
            {
                throw new ArgumentException("id is invalid", nameof(id));
            }

            Id = id;
            DataSource = Guard.AgainstNull(dataSource, nameof(dataSource));
            _worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));
            // Setting FfsXmlSet also sets ColumnId and Column, so DataSource must already be
            // assigned above; moving this line earlier would read a null DataSource.
            FfsXmlSet = ffsXmlSet;
            FieldType = type;

            Formatting = new WorksheetFieldFormatting(id);
            Filter = Filter.GetInstance(id, worksheet);
            HiddenDataFilter = HiddenDataFilter.GetInstance(id, worksheet);

            Highlighter = Seldavex.PowerTools.Workbook.Highlighter.GetInstance(id, worksheet);

            ColorLegend = new LegendLocalType(id, StyleRuleFormatAttr.Color, new TextStyles.LegendTitleStyleResolver(worksheet), worksheet);
            SizeLegend = new LegendLocalType(id, StyleRuleFormatAttr.Size, new TextStyles.LegendTitleStyleResolver(worksheet), worksheet);
            ShapeLegend = new LegendLocalType(id, StyleRuleFormatAttr.Shape, new TextStyles.LegendTitleStyleResolver(worksheet), worksheet);
        }

        /// <summary>
        /// ColumnId and Column come from the first column instance only; any later instances in the
        /// set never change them.
        /// </summary>
        private IEnumerable<Seldavex.PowerTools.Workbook.Physical.ColumnInstance> FfsXmlSet
        {
            get { return _ffsXmlSet; }
            set
            {
                // _ffsXmlSet is null when loading a dashboard
                _ffsXmlSet = value ?? Enumerable.Empty<Seldavex.PowerTools.Workbook.Physical.ColumnInstance>();
                if (_ffsXmlSet.Any())
                {
                    var unwrappedSquareBrackets =
                        _ffsXmlSet.First().Column.DefaultNonEmptyValue().UnwrapSquareBrackets();
                    ColumnId = new ColumnReferenceString(DataSource.Name, unwrappedSquareBrackets);
                    // If the name is not among the data source's known columns, the worksheet's
                    // own data-source dependencies are searched for it under the square-bracketed
                    // name, and Column stays null if nothing matches there either.
                    Column = DataSource.KnownColumns.FindByName(ColumnId.ColumnName);
                    if (Column == null)
                    {
                        var dependenciesCollection = ((IFfsXmlWrapper<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType>)_worksheet)
                            .FfsXmlSet
                            .SelectMany(s => s.GetDataSourceDependencies())
                            .Where(dsd => dsd.DataSource.ContainsValue(DataSource.Name));
                        if (!dependenciesCollection.IsNullOrEmpty())
                        {
                            var columnsFound = dependenciesCollection.SelectMany(dsd => dsd.FindColumnsByName(ColumnId.ColumnName.WrapWithSquareBrackets()));
                            if (!columnsFound.IsNullOrEmpty())
                            {
                                Column = ColumnFactory.Create(columnsFound, DataSource);
                            }
                        }
                    }
                }
                else
                {
                    // With no column instances, the field's own Id doubles as the column reference
                    // and there is no backing column.
                    ColumnId = Id;
                    Column = null;
                }
            }
        }

        internal IEnumerable<Physical.ColumnInstance> ColumnInstanceFfsXmlSet
        {
            get { return _ffsXmlSet; }
        }

        /// <summary>
        /// Gets a <see cref="IHighlighter"/> object that can be used to examine and set
        /// properties that relate to the configuration of highlighting on the field.
        /// </summary>
        public IHighlighter Highlighter { get; }

        /// <summary>
        /// Gets the display/formatted name for this field.
        /// </summary>
        public string Caption
        {
            get
            {
                // Without a backing column, the bare column name stands in for the caption.
                var caption = ((Column != null) ? Column.Caption : ColumnId.ColumnName);

                var derivationCaptionPrefix = DerivationCaptioner.GetDerivationCaptionPrefix(_ffsXmlSet);
                if (derivationCaptionPrefix != null)
                {
                    // A derivation prefix wraps the base caption, e.g. prefix "SUM" and caption
                    // "Sales" give "SUM(Sales)".
                    caption = derivationCaptionPrefix + "(" + caption + ")";
                }
                return caption;
            }
        }

        public bool HasTableCalc
        {
            get
            {
                if (_ffsXmlSet.IsNullOrEmpty())
                {
                    return false;
                }

                return _ffsXmlSet.Any(ci => ci.TableCalc.Any());
            }
        }

        /// <summary>
        /// Only Id and DataSource change here; ColumnId and Column keep their values. The new data
        /// source must already exist in the workbook.
        /// </summary>
        internal void ChangeId(string newDataSourceName, string newColumnInstanceName)
        {
            if (string.IsNullOrEmpty(newDataSourceName))
            {
                throw new ArgumentException("must not be null or empty", nameof(newDataSourceName));
            }
            if (string.IsNullOrEmpty(newColumnInstanceName))
            {
                throw new ArgumentException("must not be null or empty", nameof(newColumnInstanceName));
            }
            var dataSource = this.DataSource.Workbook.DataSources.FindByName(newDataSourceName);
            if (dataSource == null)
            {
                throw new ArgumentException("data source not found: " + newDataSourceName, nameof(newDataSourceName));
            }
            this.Id = new ColumnReferenceString(newDataSourceName, newColumnInstanceName);
            this.DataSource = dataSource;
        }

        /// <summary>
        /// Unlike ChangeId, this keeps Id and instead repoints ColumnId, renaming the backing
        /// column's Id when a column exists.
        /// </summary>
        internal void ChangeColumn(string newDataSourceName, string newColumnName)
        {
            if (string.IsNullOrEmpty(newDataSourceName))
            {
                throw new ArgumentException("must not be null or empty", nameof(newDataSourceName));
            }
            if (string.IsNullOrEmpty(newColumnName))
            {
                throw new ArgumentException("must not be null or empty", nameof(newColumnName));
            }
            var dataSource = this.DataSource.Workbook.DataSources.FindByName(newDataSourceName);
            if (dataSource == null)
            {
                throw new ArgumentException("data source not found: " + newDataSourceName, nameof(newDataSourceName));
            }
            this.ColumnId = new ColumnReferenceString(newDataSourceName, newColumnName);
            this.DataSource = dataSource;
            if(this.Column is not null)
            {
                this.Column.Id = this.Column.Id.ReplaceColumnName(this.Column.Id.ColumnName, newColumnName);
            }
        }

        /// <summary>
        /// Gets the <see cref="ColumnReferenceString"/> that identifies this field.
        /// </summary>
        public ColumnReferenceString Id { get; private set; }

        /// <summary>
        /// Gets the <see cref="ColumnReferenceString"/> for the column this field is built upon.
        /// </summary>
        public ColumnReferenceString ColumnId { get; private set; }

        /// <summary>
        /// Gets the <see cref="ColumnBase"/> this field is built upon, if any.
        /// </summary>
        public ColumnBase Column { get; private set; }

        /// <summary>
        /// Gets the <see cref="DataSource"/> the column
        /// </summary>
        public DataSource DataSource { get; private set; }

        /// <summary>
        /// Gets an object that can be used to retrieve formatting for or format this worksheet field.
        /// </summary>
        public WorksheetFieldFormatting Formatting { get; private set; }

        /// <summary>
        /// Gets a <see cref="Filter"/> object that can be used to examine and set properties that
        /// relate to the configuration of filtering on the Workbook field.
        /// </summary>
        public Filter Filter { get; }

        /// <summary>
        /// Gets a <see cref="HiddenDataFilter"/> object that can be used to examine and set properties that
        /// relate to the configuration of filtering on the Workbook field.
        /// </summary>
        public HiddenDataFilter HiddenDataFilter { get; }

        /// <summary>
        /// Gets an object that provides properties for accessing information about the configuration of the
        /// color legend for this field, and that can be used to modify the configuration.
        /// </summary>
        public LegendLocalType ColorLegend { get; }

        /// <summary>
        /// Gets an object that provides properties for accessing information about the configuration of the
        /// size legend for this field, and that can be used to modify the configuration.
        /// </summary>
        public LegendLocalType SizeLegend { get; }

        public LegendLocalType ShapeLegend { get;  }

        public WorksheetFieldType FieldType { get;  }

        /// <summary>
        /// Highlighter may not implement IStyleFormatProviderGroup, in which case the cast yields
        /// null and the null filter drops it.
        /// </summary>
        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            var groups = new IStyleFormatProviderGroup[]
            {
                Formatting, Filter, ColorLegend, SizeLegend, ShapeLegend, Highlighter as IStyleFormatProviderGroup
            };
            return groups.Where(p => p != null).SelectMany(x => x.GetStyleFormatProviders());
        }

        public override string ToString()
        {
            return Id.ToString();
        }

        /// <summary>
        /// Represents the configuration of an end-user-visible legend for some visual mark encoding within the view.
        /// </summary>
        public sealed class LegendLocalType : IStyleFormatProviderGroup
        {
            private readonly StyleFormattedTextOption _title;

            internal LegendLocalType(ColumnReferenceString fieldId, StyleRuleFormatAttr attr, TextStyles.IFormattedTextStyleResolver textStyleResolver, Worksheet sheet)
            {
                _title = new StyleFormattedTextOption(StyleRuleElement.LegendTitleText,
                    fieldId, attr, textStyleResolver, sheet);
            }

            /// <summary>
            /// Gets the title text for this legend, or null if there is no valid title.
            /// </summary>
            public FormattedTextBlock Title
            {
                get { return _title.Value; }
            }

            IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            {
                yield return _title;
            }

            public override string ToString()
            {
                if (Title != null)
                {
                    return Title.ToString();
                }
                return string.Empty;
            }
        }
    }

}

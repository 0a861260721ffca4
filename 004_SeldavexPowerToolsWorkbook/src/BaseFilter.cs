/*
 * Holds the shared logic for filter wrappers built over one or more filter XML elements. Whenever
 * the element set is assigned, a deferred GroupFilter is rebuilt from any group-filter children.
 * GetFilterXml lets subclasses find the elements for a field: first in the worksheet's table
 * views, then in the workbook's shared views for the field's data source. It also finds the style
 * encoding tied to that field. Class and AddedToContext are worked out again from the current
 * elements on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Internals;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.StylesheetStyle.StyleRuleLocalType;

namespace Seldavex.PowerTools.Workbook
{
    public abstract class BaseFilter : IFfsXmlWrapper<FilterOrHideDataFilter>
    {
        private readonly TableauFileLoadOptions _options;
        private readonly EncodingLocalType _encoding;

        /// <summary>
        /// Set again on each assignment to FfsXmlSet, so GroupFilter always reflects the current
        /// elements.
        /// </summary>
        private Lazier<GroupFilter> _groupFilter;
        private IEnumerable<FilterOrHideDataFilter> _ffsXmlSet;
                
        protected BaseFilter(TableauFileLoadOptions options, IEnumerable<FilterOrHideDataFilter> ffsXmlSet, EncodingLocalType encoding)
        {
            _options = options;
            _encoding = encoding;
            FfsXmlSet = ffsXmlSet;
        }

        public IEnumerable<FilterOrHideDataFilter> FfsXmlSet
        {
            get => _ffsXmlSet;
            set
            {
                Guard.AgainstNullOrEmpty(value, nameof(value));
                // The input is copied to an array, so later lazy queries don't re-enumerate the
                // caller's sequence.
                _ffsXmlSet = value.ToArray();

                var groupFilters = _ffsXmlSet.SelectMany(f => f.GroupFilter);
                if (!groupFilters.IsNullOrEmpty())
                {
                    _groupFilter = new Lazier<GroupFilter>(_options, () => new GroupFilter(groupFilters, _encoding));
                }
                else
                {
                    // With no group-filter children, the lazy value is built to give null, so
                    // GroupFilter then returns null.
                    _groupFilter = new Lazier<GroupFilter>(_options, () => null);
                }
            }
        }

        protected static (IEnumerable<FilterOrHideDataFilter>, EncodingLocalType) GetFilterXml(ColumnReferenceString fieldId, Worksheet worksheet, bool hiddenData)
        {
            var filterXmls = Enumerable.Empty<FilterOrHideDataFilter>();

            bool FilterFinder(FilterOrHideDataFilter x)
            {
                // An element matches when any of its column values equals fieldId and its "hide"
                // kind agrees with hiddenData. For example, hiddenData false keeps only elements
                // whose kind lacks "hide".
                return x.Column.NonEmptyAttributeValues().Any(col => fieldId.Equals(new ColumnReferenceString(col))) && hiddenData == x.Kind.ContainsValue("hide");
            }
            
            filterXmls = ((IFfsXmlWrapper<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType>)worksheet).FfsXmlSet.SelectMany(ws => ws.Table).SelectMany(t => t.View).SelectMany(v => v.Filter).Where(FilterFinder);

            // If the filter is defined in a workbook-scoped shared view (views section in <workbook> node)
            if (filterXmls.IsNullOrEmpty() && !worksheet.Workbook.XFile.Workbook.SharedViews.IsNullOrEmpty())
            {
                // Shared views are searched only when the worksheet's own views give no match, and
                // only those named after the field's data source.
                filterXmls = worksheet.Workbook.XFile.Workbook.SharedViews.SelectMany(svs => svs.FindAllByName(fieldId.DataSourceName))
                    .SelectMany(sv => sv.Filter).Where(FilterFinder);
            }

            string fieldIdEncoded = null;
            EncodingLocalType encoding = null;
            
            DataSource datasource = worksheet.Workbook.DataSources.FindByName(fieldId.DataSourceName);
            if (datasource != null)
            {
                // The column name is encoded and bracketed to match how an encoding's field value
                // is written.
                fieldIdEncoded = "[" + ColumnReferenceString.EncodeName(fieldId.ColumnName) + "]";
                // The first style-rule encoding for the field is taken. It stays null when there
                // is none or when the data source isn't found.
                encoding = ((IFfsXmlWrapper<WorkbookDataSources.DataSourceLocalType>)datasource).FfsXmlSet.SelectMany(dsx => dsx.Style).SelectMany(s => s.StyleRule)
                    .SelectMany(sr => sr.Encoding).Where(e => e.Field.ContainsValue(fieldIdEncoded)).FirstOrDefault();
            }

            return (filterXmls, encoding);
        }

        IEnumerable<FilterOrHideDataFilter> IFfsXmlWrapper<FilterOrHideDataFilter>.FfsXmlSet
        {
            get => FfsXmlSet;
            set => FfsXmlSet = value;
        }

        public FilterClass Class
        {
            get
            {
                // The first element whose class parses decides the result. If none parses, the
                // filter is treated as Categorical.
                foreach (var f in FfsXmlSet)
                {
                    var value = f.Class.DefaultParsableValue<FilterClass>();
                    if (value != null) return value.Value;
                }

                return FilterClass.Categorical;
            }
        }

        public bool AddedToContext
        {
            get
            {
                // Any one element with a context value of true is enough for this to return true.
                foreach (var f in FfsXmlSet)
                {
                    if (f.Context.DefaultNonEmptyValue() == true) return true;
                }
                
                return false;
            }
        }
        
        public GroupFilter GroupFilter => _groupFilter.Value;
    }
}

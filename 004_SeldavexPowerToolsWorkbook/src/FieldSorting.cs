/*
 * Reads and writes the field sort order and sort type stored on a set of data source XML elements,
 * treating them as one setting. Getters return the first parsable value found across all data
 * sources and their field-sort elements, and fall back to a default when none parses. Setters
 * first check the data source version through IsSupported, then make sure every data source has at
 * least one field-sort element, and then write the value to each element. Choosing data-source
 * order clears the elements instead.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Versioning;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class FieldSorting : IFieldSorting
    {
        /// <summary>
        /// The sequence is enumerated again by every getter and setter, and the setters change the
        /// XML objects it yields.
        /// </summary>
        private readonly IEnumerable<DataSourceLocalType> _ffsXmlSet;

        /// <summary>
        /// The version used is the first recognized one across the data sources, so with mixed
        /// versions the earliest data source in the set decides.
        /// </summary>
        public bool IsSupported => GetDataSourceVersion() >= TableauDocumentVersion.TS92;

        public FieldSortOrder Order
        {
            get
            {
                // Data sources without field-sort elements are skipped, and an unparsable
                // attribute value falls through to the next element.
                foreach (var ds in _ffsXmlSet)
                {
                    foreach (var field in ds.FieldSortInfo ?? Enumerable.Empty<DataSourceLocalType.FieldSortInfoLocalType>())
                    {
                        var os = field.FieldSortOrder.DefaultParsableValue<FieldSortOrder>();
                        if (os.HasValue) return os.Value;
                    }
                }

                // Default returned when no element holds a parsable order.
                return FieldSortOrder.Ascending;
            }
            set
            {
                EnsureSupport();
                // Support is checked before elements are created, so an unsupported data source is
                // left unchanged when the exception is thrown.
                EnsureElement();
                var tableauValue = value.GetSeldavexValue();
                foreach (var ds in _ffsXmlSet)
                {
                    // EnsureElement has just given every data source a non-empty collection, so no
                    // null check is needed here.
                    foreach (var field in ds.FieldSortInfo)
                    {
                        field.FieldSortOrder.SetAllOrCreateSingle(tableauValue);
                    }
                }
            }
        }

        public FieldSortType Type
        {
            get
            {
                foreach (var ds in _ffsXmlSet)
                {
                    foreach (var field in ds.FieldSortInfo ?? Enumerable.Empty<DataSourceLocalType.FieldSortInfoLocalType>())
                    {
                        var os = field.FieldSortOrderType.DefaultParsableValue<FieldSortType>();
                        if (os.HasValue) return os.Value;
                    }
                }
                
                return FieldSortType.DataSourceOrder;
            }
            set
            {
                if (value == FieldSortType.DataSourceOrder)
                {
                    // Order is reset first because setting it creates the elements that are then
                    // removed; this is skipped on versions below 9.2.
                    if (IsSupported) Order = FieldSortOrder.Ascending;

                    foreach (var ds in _ffsXmlSet)
                    {
                        // Nulling the collection removes the field-sort elements, and the getter
                        // then reads back its DataSourceOrder default.
                        if (ds.FieldSortInfo != null) ds.FieldSortInfo = null;
                    }
                    return;
                }
                
                EnsureSupport();
                EnsureElement();
                var tableauValue = value.GetSeldavexValue();
                foreach (var ds in _ffsXmlSet)
                {
                    foreach (var field in ds.FieldSortInfo)
                    {
                        field.FieldSortOrderType.SetAllOrCreateSingle(tableauValue);
                    }
                }
            }
        }

        internal FieldSorting(IEnumerable<DataSourceLocalType> ffsXmlSet)
        {
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

            _ffsXmlSet = ffsXmlSet;
        }
        private void EnsureElement()
        {
            foreach (var ds in _ffsXmlSet)
            {
                // Existing elements are kept. Only data sources with a null or empty collection
                // get a single new element.
                if (ds.FieldSortInfo.IsNullOrEmpty())
                {
                    ds.FieldSortInfo = new[]
                    {
                        new DataSourceLocalType.FieldSortInfoLocalType()
                    };
                }
            }
        }
        private TableauDocumentVersion GetDataSourceVersion()
        {
            foreach (var ds in _ffsXmlSet)
            {
                foreach (var version in ds.Version.NonEmptyAttributeValues())
                {
                    var v = TableauDocumentVersionHelper.FromTableauDocumentVersion(version);
                    // Unknown versions are skipped so the first recognized value wins. If none is
                    // recognized, the result is Unknown.
                    if (v != TableauDocumentVersion.Unknown) return v;
                }
            }

            return TableauDocumentVersion.Unknown;
        }
        private void EnsureSupport()
        {
            // The message includes the resolved version to show why the check failed.
            if (!IsSupported) throw new FeatureNotSupportedException($"Field sorting is only supported in Tableau version 9.2 and above."
                                                                                   + $" Data source version is {GetDataSourceVersion()}");
        }
    }
}

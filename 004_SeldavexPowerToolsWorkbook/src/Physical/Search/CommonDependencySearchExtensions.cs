/*
 * Adapts the forms a workbook stores names in (typed attribute lists, typed XML elements, plain
 * string lists and parsed column or data source references) to the string-based detect calls of
 * ICommonDependencySearch. Each overload pairs the current text with a setter callback, so that
 * when the search supplies a replacement it is written back into the same attribute, element, list
 * slot or reference. Every overload checks search with Guard.AgainstNull first and returns without
 * searching when its input is null.
 */
using System;
using System.Collections.Generic;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical.Search
{
    internal static class CommonDependencySearchExtensions
    {
        #region XFeatureFlagTypedAttributeList<string> overloads

        /// <summary>
        /// Only non-empty attribute values are searched; each setter passes its own original value
        /// and the replacement to ReplaceValues, so a rename is applied to that value inside the
        /// list.
        /// </summary>
        internal static void DetectParameter(
            this ICommonDependencySearch search,
            XFeatureFlagTypedAttributeList<string>? attrs,
            DataSourceColumnDetectionMode detection = DataSourceColumnDetectionMode.Default)
        {
            Guard.AgainstNull(search, nameof(search));

            if (attrs == null)
                return;

            foreach (string attrValue in attrs.NonEmptyAttributeValues())
                search.DetectParameter(
                    attrValue,
                    v => attrs.ReplaceValues(attrValue, v),
                    detection);
        }

        /// <summary>
        /// Column hits from attributes always report in DataSourceAndColumn mode; callers can
        /// choose only the detection mode.
        /// </summary>
        internal static void DetectColumn(
            this ICommonDependencySearch search,
            XFeatureFlagTypedAttributeList<string>? attrs,
            DataSourceColumnDetectionMode detection = DataSourceColumnDetectionMode.Default)
        {
            Guard.AgainstNull(search, nameof(search));

            if (attrs == null)
                return;

            foreach (string attrValue in attrs.NonEmptyAttributeValues())
                search.DetectColumn(
                    attrValue,
                    v => attrs.ReplaceValues(attrValue, v),
                    detection,
                    DataSourceColumnFoundMode.DataSourceAndColumn);
        }

        /// <summary>
        /// Unlike the column overload, the found mode is exposed here and defaults to
        /// DataSourceAndColumn.
        /// </summary>
        internal static void DetectDataSource(
            this ICommonDependencySearch search,
            XFeatureFlagTypedAttributeList<string>? attrs,
            DataSourceColumnDetectionMode detection = DataSourceColumnDetectionMode.Default,
            DataSourceColumnFoundMode found = DataSourceColumnFoundMode.DataSourceAndColumn)
        {
            Guard.AgainstNull(search, nameof(search));

            if (attrs == null)
                return;

            foreach (string attrValue in attrs.NonEmptyAttributeValues())
                search.DetectDataSource(
                    attrValue,
                    v => attrs.ReplaceValues(attrValue, v),
                    detection,
                    found);
        }

        /// <summary>
        /// Action references take neither a detection nor a found mode; otherwise values are
        /// searched and rewritten as in the overloads above.
        /// </summary>
        internal static void DetectAction(
            this ICommonDependencySearch search,
            XFeatureFlagTypedAttributeList<string>? attrs)
        {
            Guard.AgainstNull(search, nameof(search));

            if (attrs == null) return;

            foreach (string attrValue in attrs.NonEmptyAttributeValues())
                search.DetectAction(
                    attrValue,
                    v => attrs.ReplaceValues(attrValue, v));
        }

        #endregion

        #region XTypedElement overloads

        /// <summary>
        /// Searches each element's text content and writes a replacement back through
        /// Untyped.Value, which replaces the element's content; empty values are not filtered out
        /// here, unlike the attribute overloads.
        /// </summary>
        internal static void DetectParameter<T>(
            this ICommonDependencySearch search,
            IList<T>? list)
            where T : XTypedElement
        {
            Guard.AgainstNull(search, nameof(search));

            if (list == null)
                return;

            foreach (var el in list)
                search.DetectParameter(
                    el.Untyped.Value,
                    v => el.Untyped.Value = v);
        }

        internal static void DetectColumn<T>(
            this ICommonDependencySearch search,
            IList<T>? list)
            where T : XTypedElement
        {
            Guard.AgainstNull(search, nameof(search));

            if (list == null) return;

            foreach (var el in list)
                search.DetectColumn(
                    el.Untyped.Value,
                    v => el.Untyped.Value = v);
        }

        internal static void DetectDataSource<T>(
            this ICommonDependencySearch search,
            IList<T>? list)
            where T : XTypedElement
        {
            Guard.AgainstNull(search, nameof(search));

            if (list == null) return;

            foreach (var ele in list)
                search.DetectDataSource(
                    ele.Untyped.Value,
                    v => ele.Untyped.Value = v);
        }

        /// <summary>
        /// Plain strings cannot be changed in place, so each setter writes the replacement into the
        /// list slot by index.
        /// </summary>
        internal static void DetectParameter(
            this ICommonDependencySearch search,
            IList<string>? list)
        {
            Guard.AgainstNull(search, nameof(search));

            if (list == null) return;

            for (int i = 0; i < list.Count; i++)
                search.DetectParameter(list[i], v => list[i] = v);
        }

        internal static void DetectColumn(
            this ICommonDependencySearch search,
            IList<string>? list)
        {
            Guard.AgainstNull(search, nameof(search));

            if (list == null) return;

            for (int i = 0; i < list.Count; i++)
                search.DetectColumn(list[i], v => list[i] = v);
        }

        internal static void DetectDataSource(
            this ICommonDependencySearch search,
            IList<string>? list)
        {
            Guard.AgainstNull(search, nameof(search));

            if (list == null) return;

            for (int i = 0; i < list.Count; i++)
                search.DetectDataSource(list[i], v => list[i] = v);
        }

        #endregion

        /// <summary>
        /// column is a nullable struct, so null and the default value both mean no reference;
        /// parameter references are also skipped because DetectParameter handles them.
        /// </summary>
        internal static void DetectColumn(
            this ICommonDependencySearch search,
            ColumnReferenceString? column,
            Action<ColumnReferenceString> setter,
            DataSourceColumnFoundMode found = DataSourceColumnFoundMode.DataSourceAndColumn)
        {
            Guard.AgainstNull(search, nameof(search));

            if (column == null || column.Value == default(ColumnReferenceString) || column.Value.IsParameter)
                return;

            // The reference goes to the search as text from ToString, and replacement text is
            // parsed back with the ColumnReferenceString constructor before the caller's setter
            // stores it.
            search.DetectColumn(
                column.Value.ToString(),
                replacement =>
                {
                    ColumnReferenceString repl = new ColumnReferenceString(replacement);
                    setter(repl);
                },
                found: found);
        }

        /// <summary>
        /// No detection mode is passed to the search here, and null or default references are
        /// ignored as in the column overload.
        /// </summary>
        internal static void DetectParameter(
            this ICommonDependencySearch search,
            ColumnReferenceString? column,
            Action<ColumnReferenceString> setter)
        {
            Guard.AgainstNull(search, nameof(search));

            if (column == null || column.Value == default(ColumnReferenceString))
                return;

            // bail if there is an actual data source being referenced, we only
            // process if there is no data source name specified in the reference
            if (!string.IsNullOrEmpty(column.Value.DataSourceName) && !column.Value.IsParameter)
                return;

            // For example, a reference with an empty DataSourceName reaches the search even when
            // IsParameter is false, while one naming a data source passes only if IsParameter is
            // true.
            search.DetectParameter(
                column.Value.ToString(),
                replacement =>
                {
                    ColumnReferenceString repl = new ColumnReferenceString(replacement);
                    setter(repl);
                });
        }

        /// <summary>
        /// Same text round trip as the column overload, using the DataSourceReferenceString
        /// constructor, with the caller's found mode passed through.
        /// </summary>
        internal static void DetectDataSource(
            this ICommonDependencySearch search,
            DataSourceReferenceString? dataSource,
            Action<DataSourceReferenceString> setter,
            DataSourceColumnFoundMode found = DataSourceColumnFoundMode.DataSourceAndColumn)
        {
            Guard.AgainstNull(search, nameof(search));

            if (dataSource == null || dataSource.Value == default(DataSourceReferenceString))
                return;

            search.DetectDataSource(
                dataSource.Value.ToString(),
                replacement =>
                {
                    DataSourceReferenceString repl = new DataSourceReferenceString(replacement);
                    setter(repl);
                },
                found: found);
        }
    }
}

using System;
using System.Reflection;

namespace Seldavex.PowerTools.Workbook.Physical.Search
{
    /// <summary>
    /// How a referenced name is read: a full "[ds].[col]" reference (Default and NameWithBrackets), a bare
    /// name, or one reference per line.
    /// </summary>
    [Flags]
    public enum DataSourceColumnDetectionMode
    {
        Default = 0,
        NameWithBrackets = 1,
        NameOnly = 2,
        Multiline = 4,
    }

    /// <summary>Which listeners a found reference is reported to.</summary>
    public enum DataSourceColumnFoundMode
    {
        DataSourceAndColumn,
        ColumnOnly,
        DataSourceOnly,
    }

    /// <summary>
    /// The callbacks the shared search walk reports references to; the setter writes a replacement name
    /// back into the XML.
    /// </summary>
    internal interface ICommonDependencySearch
    {
        DependencySearchOptions Options { get; }

        void DetectAction(string value, Action<string> setter);

        void DetectParameter(string value, Action<string> setter, DataSourceColumnDetectionMode detection = DataSourceColumnDetectionMode.Default);

        void DetectDataSource(string value, Action<string> setter, DataSourceColumnDetectionMode detection = DataSourceColumnDetectionMode.Default, DataSourceColumnFoundMode found = DataSourceColumnFoundMode.DataSourceAndColumn);

        ColumnReferenceString DetectColumn(string value, Action<string> setter, DataSourceColumnDetectionMode detection = DataSourceColumnDetectionMode.Default, DataSourceColumnFoundMode found = DataSourceColumnFoundMode.DataSourceAndColumn);
    }

    /// <summary>The data source a found reference belongs to, pushed while its part of the workbook is searched.</summary>
    internal interface IDependencySearchResultContext
    {
        IDisposable PushDataSourceIfAvailable(string dataSourceName);

        IDisposable PushDataSourceIfAvailable(ColumnReferenceString columnId);
    }

    [Obfuscation(Exclude = true)]
    public abstract class SearchResultEventArgs : EventArgs
    {
        protected SearchResultEventArgs(DependencySearchResultContext context)
        {
            Context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public DependencySearchResultContext Context { get; }
    }

    [Obfuscation(Exclude = true)]
    public sealed class ParameterFoundEventArgs : SearchResultEventArgs
    {
        public ParameterFoundEventArgs(string parameterName, DependencySearchResultContext context)
            : base(context)
        {
            ParameterName = parameterName ?? throw new ArgumentNullException(nameof(parameterName));
        }

        public string ParameterName { get; }

        public string? ReplacementParameterName { get; set; }
    }

    internal sealed class ReplacementAction
    {
        public ReplacementAction(string actionName)
        {
            ActionName = actionName;
        }

        public string ActionName { get; }
    }

    internal sealed class ReplacementShape
    {
        public ReplacementShape(string shapeName)
        {
            ShapeName = shapeName;
        }

        public string ShapeName { get; }
    }

    internal sealed class ReplacementColumn
    {
        public ReplacementColumn(string dataSourceName, string columnName, ColumnReferenceString replacementId)
        {
            DataSourceName = dataSourceName;
            ColumnName = columnName;
            ReplacementId = replacementId;
        }

        public string DataSourceName { get; }

        public string ColumnName { get; }

        public ColumnReferenceString ReplacementId { get; }
    }

    internal sealed class ReplacementDataSource
    {
        public ReplacementDataSource(string dataSourceName, DataSourceReferenceString replacementId)
        {
            DataSourceName = dataSourceName;
            ReplacementId = replacementId;
        }

        public string DataSourceName { get; }

        public DataSourceReferenceString ReplacementId { get; }
    }

    internal sealed class ReplacementParameter
    {
        public ReplacementParameter(string parameterName, ColumnReferenceString replacementId)
        {
            ParameterName = parameterName;
            ReplacementId = replacementId;
        }

        public string ParameterName { get; }

        public ColumnReferenceString ReplacementId { get; }
    }
}

using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>A style element: a list of style rules, each naming the element it formats.</summary>
    public interface IStyleLocalType
    {
        IEnumerable<StylesheetStyle.StyleRuleLocalType> FindRulesByElement(string element);

        IEnumerable<StylesheetStyle.StyleRuleLocalType> GetAllStyleRules();

        void RemoveStyleRule(StylesheetStyle.StyleRuleLocalType rule);

        void AddStyleRule(StylesheetStyle.StyleRuleLocalType rule);
    }

    /// <summary>An element that holds style children (workbook, worksheet table, pane, dashboard).</summary>
    public interface IStyleLocalTypeContainer<TStyle>
    {
        IList<TStyle> Style { get; set; }
    }

    /// <summary>An element that holds the four kinds of sort children.</summary>
    public interface ISortOptionsElement
    {
        IList<AlphabeticSort> AlphabeticSort { get; set; }

        IList<ComputedSort> ComputedSort { get; set; }

        IList<ManualSort> ManualSort { get; set; }

        IList<NaturalSort> NaturalSort { get; set; }
    }

    /// <summary>One sort of a column.</summary>
    public interface ISort
    {
        XFeatureFlagTypedAttributeList<string> Column { get; set; }

        global::Xml.Schema.Linq.XTypedElement Clone();
    }

    /// <summary>What a dashboard and each of its device layouts have in common: zones and layout options.</summary>
    public interface IDashboardLayoutCommonDefinition
    {
        IList<Zones> Zones { get; set; }

        IList<VizLayoutOptions> LayoutOptions { get; set; }

        IList<DashboardSize> Size { get; set; }
    }

    /// <summary>The connection elements of a data source, plain and named.</summary>
    public interface IRawDataSourceConnection
    {
        IEnumerable<DataConnection> Connections { get; }

        bool IsNamedConnection { get; }

        string NamedConnectionName { get; }

        string NamedConnectionCaption { get; }

        IEnumerable<DataConnection> NamedConnections { get; }

        IConnectionType ConnectionType { get; }

        IConnectionType NamedConnectionType { get; }
    }
}

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>Marks a generated property whose edits are tracked.</summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Method)]
    public sealed class TrackableAttribute : System.Attribute
    {
    }
}

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class WorkbookDataSources
    {
        public partial class DataSourceLocalType
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

            /// <summary>Every folder of the given folder lists.</summary>
            private static IEnumerable<FieldFoldersCT.FolderLocalType> FlattenFolders(IEnumerable<FieldFoldersCT> folderLists)
            {
                return (folderLists ?? System.Linq.Enumerable.Empty<FieldFoldersCT>())
                    .Where(f => f != null)
                    .SelectMany(f => f.Folder);
            }

            /// <summary>A data source root holds no resources of its own beyond its XML.</summary>
            public void Dispose()
            {
            }
        }
    }
}

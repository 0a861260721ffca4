using System;
using System.Collections.Generic;
using System.Drawing;
using Seldavex.PowerTools.Workbook.Parameters;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// The logical view of a "sheet" which can be displayed on the UI.
    /// </summary>
    /// <remarks>
    /// Since the same sheet can be shared between Workbook and Storyboard objects
    /// this will also span across sheets in a storyboard and/or sheets in a dashboard.
    /// </remarks>
    public interface ISheet : IParameterDependencies, IDataSourceDependencies, IShapeDependencies
    {
        /// <summary>
        /// Workbook and thumbnail may be null.
        /// </summary>
        TableauFile? Workbook { get; }
        Thumbnail? Thumbnail { get; }
        SheetType SheetType { get; }
        string Name { get; }
        /// <summary>
        /// Tab color can be changed.
        /// </summary>
        Color TabColor { get; set; }
        
        FormattedTextBlock Title { get; }
        IEnumerable<ColumnReferenceString> GetColumnReferences();

        /// <summary>
        /// Older overloads take a traversal style and are obsolete.
        /// </summary>
        [Obsolete("Use GetDataSources() instead.")]
        IEnumerable<DataSource> GetDataSources(TraversalStyle traversal = TraversalStyle.Shallow);

        IEnumerable<DataSource> GetDataSources();

        [Obsolete("Use GetParameters() instead.")]
        IEnumerable<Parameter> GetParameters(TraversalStyle traversal = TraversalStyle.Shallow);

        IEnumerable<Parameter> GetParameters();

        [Obsolete("Use UsesDataSource(DataSource) instead.")]
        bool UsesDataSource(DataSource ds, TraversalStyle traversal = TraversalStyle.Shallow);

        bool UsesDataSource(DataSource ds);
    }
}

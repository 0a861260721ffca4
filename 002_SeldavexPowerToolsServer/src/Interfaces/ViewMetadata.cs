using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Immutable description of a dashboard, story or worksheet, built only through the factory
    /// methods below.
    /// </summary>
    public class ViewMetadata : IViewMetadata
    {
        public ViewType ViewType { get; }

        /// <summary>
        /// The name of the view.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The list of fields used by the view.
        /// </summary>
        public IEnumerable<string> Fields { get; }

        /// <summary>
        /// The view's title, if it is overriden.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// The view's caption, i.e. description.
        /// </summary>
        public string Caption { get; }

        public string DataSource { get; }

        /// <summary>
        /// Thumbnail image for the view.
        /// </summary>
        public byte[] Thumbnail { get; }

        private ViewMetadata(ViewType viewType, string name, IEnumerable<string> fields, string title, string caption,
            string dataSource, byte[] thumbnail)
        {
            ViewType = viewType;
            Name = name;
            // Copies the fields into a set, so duplicates collapse and input order is not kept. A
            // null list becomes empty.
            Fields = new HashSet<string>(fields ?? Enumerable.Empty<string>());
            Title = title;
            Caption = caption;
            DataSource = dataSource;
            // The thumbnail array is stored as passed, not copied.
            Thumbnail = thumbnail;
        }

        /// <summary>
        /// Dashboards and stories carry no fields, caption or data source.
        /// </summary>
        public static ViewMetadata Dashboard(string name, string title, byte[] thumbnail)
        {
            return new ViewMetadata(ViewType.Dashboard, name, null, title, null, null, thumbnail);
        }

        public static ViewMetadata Storyboard(string name, string title, byte[] thumbnail)
        {
            return new ViewMetadata(ViewType.Story, name, null, title, null, null, thumbnail);
        }

        /// <summary>
        /// Only worksheets have fields, caption and data source. The fields array is copied, so
        /// later changes to it do not show here.
        /// </summary>
        public static ViewMetadata Worksheet(string name, string[] fields, string title, string caption, string dataSource, byte[] thumbnail)
        {
            return new ViewMetadata(ViewType.View, name, fields, title, caption, dataSource, thumbnail);
        }
    }
}

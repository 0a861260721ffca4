/*
 * Describes a view: its type, name, title, caption, data source, field names and thumbnail bytes.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Defines public members for IViewMetadata implementations.
    /// </summary>
    public interface IViewMetadata
    {
        ViewType ViewType { get; }
        string Name { get; }
        IEnumerable<string> Fields { get; }
        string Title { get; }
        string Caption { get; }
        string DataSource { get; }
        byte[] Thumbnail { get; }
    }
}

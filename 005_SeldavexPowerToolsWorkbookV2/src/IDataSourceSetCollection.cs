using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDataSourceSetCollection : IEnumerable<IDataSourceSet>
    {
        /// <summary>
        /// Gets a set by its caption.
        /// </summary>
        IDataSourceSet this[string caption] { get; }

        /// <summary>
        /// Gets a set by its system-assigned name, or returns null if it does not exist.
        /// </summary>
        /// <param name="name">System-assigned name.</param>
        IDataSourceSet ByName(string name);

        /// <summary>
        /// Gets a set by its display caption, or returns null if it does not exist.
        /// </summary>
        /// <param name="caption">Set display caption.</param>
        IDataSourceSet ByCaption(string caption);
    }
}

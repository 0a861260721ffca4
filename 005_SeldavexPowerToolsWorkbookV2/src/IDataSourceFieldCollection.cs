using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDataSourceFieldCollection : IEnumerable<IDataSourceField>
    {
        /// <summary>
        /// Gets a field by its caption.
        /// </summary>
        IDataSourceField this[string caption] { get; }

        /// <summary>
        /// Gets a field by its system-assigned name, or returns null if it does not exist.
        /// </summary>
        /// <param name="name">System-assigned name.</param>
        IDataSourceField ByName(string name);

        /// <summary>
        /// Gets a field by its display caption, or returns null if it does not exist.
        /// </summary>
        /// <param name="caption">Field display caption.</param>
        IDataSourceField ByCaption(string caption);

        /// <summary>
        /// Checks by system name, not by caption.
        /// </summary>
        bool ContainsName(string name);
    }
}

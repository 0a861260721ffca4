using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IConnectionFieldMetadataCollection : IEnumerable<IConnectionFieldMetadata>
    {
        /// <summary>
        /// Looks up by caption, in the same way as ByCaption.
        /// </summary>
        IConnectionFieldMetadata this[string caption] { get; }

        /// <summary>
        /// Gets a field by its system-assigned name, or returns null if it does not exist.
        /// </summary>
        /// <param name="name">System-assigned name.</param>
        IConnectionFieldMetadata ByName(string name);

        /// <summary>
        /// Gets a field by its display caption, or returns null if it does not exist.
        /// </summary>
        /// <param name="caption">Field display caption.</param>
        IConnectionFieldMetadata ByCaption(string caption);
    }
}

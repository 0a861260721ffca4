using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDataSourceField : IFieldInfo
    {
        /// <summary>
        /// Gets or sets the display name of the field in Tableau and calculations.
        /// </summary>
        /// <value>A unique display name for the field.</value>
        string Caption { get; set; }

        /// <summary>
        /// Hidden fields stay in the file and are only left out of view.
        /// </summary>
        bool IsHidden { get; set; }

        /// <summary>
        /// False means Caption falls back to a value that was not stored explicitly.
        /// </summary>
        bool IsCaptionSet { get; }

        /// <summary>
        /// True when the stored data type differs from the one the source reports.
        /// </summary>
        bool DataTypeCustomized { get; }

        /// <summary>
        /// One field may span several raw column elements.
        /// </summary>
        IEnumerable<Physical.Column> Raw { get; }

        /// <summary>
        /// Gets the comment on this field.
        /// </summary>
        IFormattedText Comment { get; }
    }
}

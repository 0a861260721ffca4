using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDataSourceExtract
    {
        /// <summary>
        /// The raw extract elements; editing them changes the same XML as the properties below.
        /// </summary>
        IEnumerable<DataSourceLocalType.ExtractLocalType> Raw { get; }

        /// <summary>
        /// Gets or sets whether the data extract is enabled for this datasource.
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the format of the packaged extract file.
        /// </summary>
        DataExtractFormat Format { get; set; }

        /// <summary>
        /// Gets or sets the last updated time of the packaged data extract.
        /// </summary>
        DateTime? UpdateTime { get; set; }
    }
}

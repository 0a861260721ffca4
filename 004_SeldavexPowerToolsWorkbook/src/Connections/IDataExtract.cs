/*
 * An extract file: an on/off flag, its format and an optional last update time.
 */
using System;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IDataExtract : IFileBasedConnection, IPackagedFileConnection
    {
        bool Enabled { get; set; }
        DataExtractFormat Format { get; set; }
        DateTime? UpdateTime { get; set; }
    }
}

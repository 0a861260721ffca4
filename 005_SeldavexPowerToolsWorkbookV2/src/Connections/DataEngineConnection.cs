using System;
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// Represents an Tableau extract data connection.
    /// </summary>
    [SeldavexConnectionType("dataengine")]
    public sealed class DataEngineConnection :
        DataSourceConnection,
        IFileBasedConnection
    {
        internal DataEngineConnection(IDataSourceConnectionContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Gets or sets the file name of the extract.
        /// </summary>
        public string? FileName
        {
            // The extract's file name is kept in the raw DbName field, not in a separate file
            // field.
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }
        
        /// <summary>
        /// Gets or sets the extract update time.
        /// </summary>
        /// <remarks>
        /// If get and this connection has multiple update times, the first will be returned.
        /// </remarks>
        /// <seealso cref="DataSourceConnection.RawExtractUpdateTime"/>
        public DateTime? UpdateTime
        {
            get
            {
                // Returns the first update time found across RawCommon, skipping connections
                // without one; null when none has a value or RawCommon is empty.
                foreach (var vConnection in RawCommon)
                {
                    var vDate = vConnection.GetExtractUpdateTime();
                    if (vDate.HasValue)
                        return vDate;
                }

                return null;
            }
            set
            {
                // The same value, including null, is written to every connection in RawCommon so
                // they all agree afterwards.
                foreach (var vConnection in RawCommon)
                {
                    vConnection.SetExtractUpdateTime(value);
                }
            }
        }
    }
}

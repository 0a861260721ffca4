/*
 * Exposes a Hyper extract as a file-based connection. The file name is kept in the raw DbName
 * field, and the extract update time is read from the first RawCommon item that has one and
 * written to every item.
 */
namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    using System;
    using Seldavex.PowerTools.Workbook.Connections;
    using Seldavex.PowerTools.Workbook.Physical;

    /// <summary>
    /// Defines the <see cref="HyperConnection" />.
    /// </summary>
    [SeldavexConnectionType("hyper")]
    public sealed class HyperConnection : DataSourceConnection, IFileBasedConnection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HyperConnection"/> class.
        /// </summary>
        /// <param name="context">The <see cref="IDataSourceConnectionContext"/>.</param>
        internal HyperConnection(IDataSourceConnectionContext context) : base(context)
        {
        }

        /// <inheritdoc />
        public string FileName
        {
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        /// <inheritdoc />
        public DateTime? UpdateTime
        {
            get
            {
                // Returns the first update time found in RawCommon order. Null means the list is
                // empty or no item carries a value.
                foreach (var connectionItem in RawCommon)
                {
                    var updateTime = connectionItem.GetExtractUpdateTime();
                    if (updateTime.HasValue)
                    {
                        return updateTime;
                    }
                }

                return null;
            }
            set
            {
                // The same value is written to each item, so after a set the getter returns it
                // from the first item.
                foreach (var connectionItem in RawCommon)
                {
                    connectionItem.SetExtractUpdateTime(value);
                }
            }
        }
    }
}

/*
 * Exception raised when a named data source is missing from a workbook. Its message includes the
 * name, and a private constructor supports deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools.Workbook
{
    [Serializable]
    public sealed class DataSourceNotFoundException : ApplicationException
    {
        internal DataSourceNotFoundException(string dataSourceName) : base($"Data source does not exist in the workbook. [Name: \"{dataSourceName}\"]")
        {
        }

        private DataSourceNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}

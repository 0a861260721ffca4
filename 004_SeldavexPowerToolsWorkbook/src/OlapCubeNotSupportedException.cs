/*
 * Exception type whose message says OLAP cube data sources are unsupported, naming the data
 * source's caption and connection type, plus a constructor that rebuilds it from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class OlapCubeNotSupportedException : ApplicationException
    {
        /// <summary>
        /// Caption Sales with connection type x gives a message ending "Data Source: Sales (x)".
        /// </summary>
        public OlapCubeNotSupportedException(string dataSourceCaption, string connectionType) : 
            base($"Workbooks that use OLAP cube data sources are not supported. Data Source: {dataSourceCaption} ({connectionType})")
        {
            
        }

        public OlapCubeNotSupportedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        
    }
}

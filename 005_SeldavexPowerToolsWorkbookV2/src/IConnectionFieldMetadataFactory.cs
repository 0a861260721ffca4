/*
 * Turns a set of raw metadata records into one field metadata object linked to the datasource
 * passed in.
 */
using System.Collections.Generic;
using static Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface IConnectionFieldMetadataFactory
    {
        IConnectionFieldMetadata Create(IEnumerable<MetadataRecordLocalType> metadataRecordFfsXmlSet, IDataSource dataSource);
    }
}

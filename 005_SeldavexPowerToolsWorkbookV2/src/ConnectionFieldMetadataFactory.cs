/*
 * Creates connection field metadata from a group of raw metadata records and the data source they
 * belong to.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
  internal class ConnectionFieldMetadataFactory : IConnectionFieldMetadataFactory
  {
    public IConnectionFieldMetadata Create(IEnumerable<DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType> metadataRecordFfsXmlSet, IDataSource dataSource)
    {
      return new ConnectionFieldMetadata(metadataRecordFfsXmlSet, dataSource);
    }
  }
}

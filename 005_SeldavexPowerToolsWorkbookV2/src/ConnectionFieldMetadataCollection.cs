/*
 * Looks up a data source's connection field metadata by reading the metadata records of its
 * connections. Only records whose class includes column, measure or dimension, matched
 * case-sensitively, and that carry a typed local name are considered. Records sharing a default
 * local name are handed together to the factory to form one metadata object. Nothing is cached, so
 * each query re-reads the raw records.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
  internal class ConnectionFieldMetadataCollection : IConnectionFieldMetadataCollection
  {
    private readonly IDataSource _dataSource;
    private readonly IConnectionFieldMetadataFactory _fieldMetadataFactory;
    private static readonly string[] metadataRecordClasses = { "column", "measure", "dimension" };

    public ConnectionFieldMetadataCollection(IDataSource dataSource)
    {
      _dataSource = Guard.AgainstNull(dataSource, nameof(dataSource));
      _fieldMetadataFactory = new ConnectionFieldMetadataFactory();
    }

    public IConnectionFieldMetadata this[string caption] => ByCaption(caption);

    public IConnectionFieldMetadata ByName(string name)
    {
      IEnumerable<DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType> record =
        GetMetadataRecords().Where(x => string.Equals(ConnectionFieldMetadata.DefaultLocalName(x), name));

      // Null when no record matches; otherwise every matching record goes into one instance.
      if (!record.Any())
      {
        return null;
      }

      return CreateInstance(record);
    }

    public IConnectionFieldMetadata ByCaption(string caption)
    {
      // The caption is matched as a bracketed local name: caption Sales becomes [Sales], so
      // ByCaption("Sales") and ByName("[Sales]") find the same records.
      caption = "[" + caption + "]";
      IEnumerable<DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType> record =
        GetMetadataRecords().Where(x => string.Equals(ConnectionFieldMetadata.DefaultLocalName(x), caption));

      if (!record.Any())
      {
        return null;
      }

      return CreateInstance(record);
    }

    private IConnectionFieldMetadata CreateInstance(IEnumerable<DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType> metadataRecordFfsXmlSet)
    {
      return _fieldMetadataFactory.Create(metadataRecordFfsXmlSet, _dataSource);
    }

    private IEnumerable<DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType> GetMetadataRecords()
    {
      return _dataSource.Raw.SelectMany(ds => ds.Connection).SelectMany(c => c.MetadataRecords).SelectMany(m => m.MetadataRecord)
        .Where(mr => metadataRecordClasses.Any(cl => mr.Class.ContainsValue(cl, SeldavexConstants.CaseSensitiveStringComparer)) &&
                     mr.LocalName?.Any(ln => ln?.TypedValue != null) == true);
    }

    public IEnumerator<IConnectionFieldMetadata> GetEnumerator()
    {
      // Yields one instance per distinct default local name.
      return GetMetadataRecords().GroupBy(x => ConnectionFieldMetadata.DefaultLocalName(x)).Select(CreateInstance).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}

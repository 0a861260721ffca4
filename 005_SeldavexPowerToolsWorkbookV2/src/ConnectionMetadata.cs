/*
 * Gives a data source's connection metadata, whose field collection is built once here after a
 * null check.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
  internal class ConnectionMetadata : IConnectionMetadata
  {
    public ConnectionMetadata(IDataSource dataSource)
    {
      Guard.AgainstNull(dataSource, nameof(dataSource));
      Fields = new ConnectionFieldMetadataCollection(dataSource);
    }

    public IConnectionFieldMetadataCollection Fields { get; }
  }
}

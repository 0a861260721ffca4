/*
 * Describes one connection field, backed by a set of raw metadata records rather than a single
 * one.
 */
using System.Collections.Generic;
using static Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IConnectionFieldMetadata : IFieldInfo
    {
        IEnumerable<MetadataRecordLocalType> Raw { get; }
    }
}

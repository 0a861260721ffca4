/*
 * A mark attribute listing the column references it encodes.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Seldavex.PowerTools.Workbook;

public interface IMarkAttribute
{
    IList<ColumnReferenceString> EncodedColumnReferences { get; }
}

/*
 * Integer-valued parameter that only this assembly can construct; all behavior comes from
 * ParameterBase.
 */
using System.Collections.Generic;

using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2;

public class IntegerParameter : ParameterBase
{
    internal IntegerParameter(IEnumerable<Physical.Column> columnFfsXmlSet, IFormattedTextStringRenderer renderer)
        : base(columnFfsXmlSet, renderer)
    {
    }
}

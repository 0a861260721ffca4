/*
 * Adds nothing to ParameterBase; the internal constructor passes the columns and renderer to the
 * base unchanged.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    public class StringParameter : ParameterBase
    {
        internal StringParameter(IEnumerable<Physical.Column> columnFfsXmlSet, IFormattedTextStringRenderer renderer) : base(columnFfsXmlSet, renderer)
        { }
    }
}

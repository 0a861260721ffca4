using System.Collections.Generic;
using Physical = Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface IParameterFactory
    {
        IParameter Create(IEnumerable<Physical.Column> columnFfsXmlSet, IFormattedTextStringRenderer renderer);
    }
}

/*
 * Declares a parameter type with no members of its own beyond ParameterBase.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    public class BooleanParameter : ParameterBase
    {
        /// <summary>
        /// Internal, so only code in this assembly can create instances.
        /// </summary>
        internal BooleanParameter(IEnumerable<Physical.Column> columnFfsXmlSet, IFormattedTextStringRenderer renderer)
            : base(columnFfsXmlSet, renderer)
        {
        }
    }
}

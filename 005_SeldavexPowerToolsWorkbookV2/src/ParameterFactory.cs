/*
 * Picks the parameter type from the first column whose DataType parses as a FieldDataType. It then
 * hands the whole column set and the renderer to the matching parameter class.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class ParameterFactory : IParameterFactory
    {
        public IParameter Create(IEnumerable<Physical.Column> columnFfsXmlSet, IFormattedTextStringRenderer renderer)
        {
            // Stays Unknown when the set is empty or no column's type parses, which ends in the
            // exception below.
            var dataType = FieldDataType.Unknown; 
            
            foreach(var col in columnFfsXmlSet)
            {
                // A null result means this column's type did not parse. For example, if the first
                // column fails and the second parses to Integer, the loop stops there, and later
                // columns play no part in the choice.
                var primaryDataType = col.DataType.DefaultParsableValue<FieldDataType>();
                if(primaryDataType != null)
                {
                    dataType = primaryDataType.Value;
                    break;
                }
            }


            switch (dataType)
            {
                case FieldDataType.Boolean:
                    return new BooleanParameter(columnFfsXmlSet, renderer);
                case FieldDataType.Float:
                    return new FloatParameter(columnFfsXmlSet, renderer);
                case FieldDataType.Integer:
                    return new IntegerParameter(columnFfsXmlSet, renderer);
                case FieldDataType.String:
                    return new StringParameter(columnFfsXmlSet, renderer);
                case FieldDataType.Date:
                    return new DateParameter(columnFfsXmlSet, renderer);
                case FieldDataType.DateTime:
                    return new DateTimeParameter(columnFfsXmlSet, renderer);
                default:
                    // The message holds the enum name, which is Unknown when nothing parsed.
                    throw new InvalidOperationException($"Data type not supported. Data type: {dataType.ToString()}");
            }
        }
    }
}

/*
 * Defines the exception for a parameter value that cannot be converted. Its Build helper appends
 * the offending value and the target type's name to the message.
 */
using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools.Workbook.Parameters
{
    [Serializable]
    internal class ParameterValueFormatException : Exception
    {    
        public ParameterValueFormatException()
        {        
        }
        
        public ParameterValueFormatException(string message) : base(message)
        {
        }
        
        public ParameterValueFormatException(string message, Exception inner) : base(message, inner)
        {
        }
        
        protected ParameterValueFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static ParameterValueFormatException Build(string message, Type targetType, 
            string value, Exception innerException)
        {
            // Quoting keeps a null value, shown as NULL, apart from an empty or literal string.
            // For example, value abc with target Int32 gives the message followed by Value: "abc",
            // Target Type: Int32.
            if (value != null)
            {
                value ="\"" + value + "\"";
            }
            else
            {
                value = "NULL";
            }

            message = $"{message} Value: {value}, Target Type: {targetType.Name}";

            return new ParameterValueFormatException(message, innerException);
        }
    }
}

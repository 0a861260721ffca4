/*
 * An Exception subclass whose constructors pass their message and inner exception straight to the
 * base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    [Serializable()]
    public class SimpleSchemaException : Exception
    {
        public SimpleSchemaException()
        {
        }

        public SimpleSchemaException(string message) : base(message)
        {
        }

        public SimpleSchemaException(string message, Exception innerException) : base(message, innerException)
        {
        }


        /// <summary>
        /// Restores an instance from serialized data, paired with the Serializable attribute above.
        /// </summary>
        protected SimpleSchemaException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

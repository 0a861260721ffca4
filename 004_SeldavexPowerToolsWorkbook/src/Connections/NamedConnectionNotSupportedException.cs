/*
 * Defines an exception whose message is always the same fixed text about a feature not supported
 * for named-connection elements, optionally wrapping an inner cause.
 */
using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools.Workbook.Connections
{
    [Serializable]
    public class NamedConnectionNotSupportedException : Exception
    {
        private const string MESSAGE = "Feature not supported for <named-connection> elements.";

        public NamedConnectionNotSupportedException()
            : base(MESSAGE)
        {
        }

        public NamedConnectionNotSupportedException(Exception inner)
            : base(MESSAGE, inner)
        {
        }

        /// <summary>
        /// Restores the exception from serialized data, which the Serializable attribute needs.
        /// </summary>
        protected NamedConnectionNotSupportedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

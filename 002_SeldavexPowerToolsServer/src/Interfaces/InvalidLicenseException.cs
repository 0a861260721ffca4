/*
 * Defines a sealed, serializable license exception whose constructors pass their arguments
 * straight to ApplicationException, including one that rebuilds it from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools.Server.Interfaces
{
    [Serializable]
    public sealed class InvalidLicenseException
        : ApplicationException
    {
        public InvalidLicenseException()
            : base()
        {
        }

        public InvalidLicenseException(string message)
            : base(message)
        {
        }

        public InvalidLicenseException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Lets formatters that call this signature recreate the exception during deserialization.
        /// </summary>
        public InvalidLicenseException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        { }
    }
}

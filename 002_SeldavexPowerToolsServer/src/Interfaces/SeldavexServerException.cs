/*
 * Exception that carries an ISeldavexError. Its message is the error's text, taken after a null
 * check, and Code, Summary and Detail read through to that error; after deserialization no error
 * is held, so they return null.
 */
using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools.Server.Interfaces
{
    public class SeldavexServerException : Exception, ISeldavexError
    {
        private readonly ISeldavexError _error;

        public string Code => _error?.Code;
        public string Summary => _error?.Summary;
        public string Detail => _error?.Detail;

        public SeldavexServerException(ISeldavexError error)
            : base(Guard.AgainstNull(error, nameof(error)).ToString())
        {
            _error = error;
        }

        protected SeldavexServerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}

/*
 * An exception type with no members of its own; each constructor passes the message, inner
 * exception or serialized data straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
  [Serializable]
  public class XsdConversionException : Exception
  {
    public XsdConversionException()
    {
    }

    public XsdConversionException(string message)
      : base(message)
    {
    }

    public XsdConversionException(string message, Exception inner)
      : base(message, inner)
    {
    }

    /// <summary>
    /// Deserialization of this ISerializable type calls this constructor to rebuild the exception;
    /// without it, deserializing would fail.
    /// </summary>
    protected XsdConversionException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}

/*
 * Exception type for validation failures that derives from SimpleSchemaException and passes its
 * message, inner exception or serialization data to the matching base constructor.
 */
namespace Seldavex.PowerTools.SimpleSchemaV2;

using System;

[Serializable]
public class SimpleSchemaValidationException : SimpleSchemaException
{
    public SimpleSchemaValidationException()
    {
    }

    public SimpleSchemaValidationException(string message) : base(message)
    {
    }

    public SimpleSchemaValidationException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// Deserialization constructor, paired with Serializable, that hands the stored info and
    /// context straight to the base class.
    /// </summary>
    protected SimpleSchemaValidationException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
    }
}

/*
 * Reports a property that was read before being given a value, as an InvalidOperationException
 * whose message names that property.
 */
namespace Seldavex.PowerTools.Server.Data;

using System;
using System.Runtime.Serialization;

[Serializable]
public class UninitializedPropertyException : InvalidOperationException
{
    public UninitializedPropertyException()
    {
    }

    public UninitializedPropertyException(string propertyName)
        : base(BuildMessage(propertyName))
    {
    }

    public UninitializedPropertyException(string propertyName, Exception inner)
        : base(BuildMessage(propertyName), inner)
    {
    }

    /// <summary>
    /// Serialization constructor that lets the [Serializable] exception be restored from
    /// SerializationInfo.
    /// </summary>
    protected UninitializedPropertyException(
        SerializationInfo info,
        StreamingContext context)
        : base(info, context)
    {
    }

    private static string BuildMessage(string propertyName) =>
        "Uninitialized property: " + propertyName;
}

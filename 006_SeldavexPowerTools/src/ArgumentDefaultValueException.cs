using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools;

/// <summary>Represents an error where an argument to a method is the default value.</summary>
[Serializable]
public class ArgumentDefaultValueException<TValue> : ArgumentNullException
{
    /// <summary>Creates an instance of this class.</summary>
    public ArgumentDefaultValueException() { }

    /// <summary>Creates an instance of this class with the parameter name.</summary>
    /// <param>paramName is the name of the argument that does not fall into an expected range.</param>
    public ArgumentDefaultValueException(string paramName)
        : base(paramName, string.Format("{0} cannot be type {1}'s default value", paramName, typeof(TValue).Name))
    {
    }

    /// <summary>Creates an instance of this class with the error messageand and inner exception.</summary>
    /// <param>message is the error string for this exception.</param>    
    /// <param>innerException is the exception that is the cause of this exception.</param>    
    public ArgumentDefaultValueException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    /// <summary>Creates an instance of this class with the parameter name and the error message.</summary>
    /// <param>paramName is the name of the argument that does not fall into an expected range.</param>
    /// <param>message is the error string for this exception.</param>   
    public ArgumentDefaultValueException(string paramName, string message)
        : base(paramName, message)
    {
    }

    /// <summary>Returns the ArgumentDefaultValueException object with serialized data.</summary>    
    protected ArgumentDefaultValueException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}

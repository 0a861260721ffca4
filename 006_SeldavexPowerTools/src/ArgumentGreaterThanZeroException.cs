using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools;

/// <summary>Represents an error where an argument to a method is greater than zero.</summary>
[Serializable]
public class ArgumentGreaterThanZeroException : ArgumentOutOfRangeException
{
    /// <summary>Creates an instance of this class.</summary>
    public ArgumentGreaterThanZeroException() { }

    /// <summary>Creates an instance of this class with the parameter name.</summary>
    /// <param>paramName is the name of the argument that does not fall into an expected range.</param>
    public ArgumentGreaterThanZeroException(string paramName)
        : base(paramName)
    {
    }

    /// <summary>Creates an instance of this class with the parameter name and actual value.</summary>
    /// <param>paramName is the name of the argument that does not fall into an expected range.</param>
    /// <param>actualValue is the value that was given to the parameter.</param>
    public ArgumentGreaterThanZeroException(string paramName, object actualValue)
        : base(paramName, actualValue, paramName + " cannot be greater than zero")
    {
    }

    /// <summary>Creates an instance of this class with the error messageand and inner exception.</summary>
    /// <param>message is the error string for this exception.</param>    
    /// <param>innerException is the exception that is the cause of this exception.</param>    
    public ArgumentGreaterThanZeroException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    /// <summary>Creates an instance of this class with the parameter name and the error message.</summary>
    /// <param>paramName is the name of the argument that does not fall into an expected range.</param>
    /// <param>message is the error string for this exception.</param>   
    public ArgumentGreaterThanZeroException(string paramName, string message)
        : base(paramName, message)
    {
    }

    /// <summary>Creates an instance of this class with the parameter name, actual value and error message.</summary>
    /// <param>paramName is the name of the argument that does not fall into an expected range.</param>
    /// <param>actualValue is the value that was given to the parameter.</param>
    /// <param>message is the error string for this exception.</param>
    public ArgumentGreaterThanZeroException(string paramName, object actualValue, string message)
        : base(paramName, actualValue, message)
    {
    }

    /// <summary>Returns the ArgumentGreaterThanZeroException object with serialized data.</summary>    
    protected ArgumentGreaterThanZeroException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}

using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools;

/// <summary>Represents an error where an argument to a method is greater than or equal to zero.</summary>
[Serializable]
public class ArgumentGreaterThanOrEqualToZeroException : ArgumentOutOfRangeException
{
    /// <summary>Creates an instance of this class.</summary>
    public ArgumentGreaterThanOrEqualToZeroException() { }

    /// <summary>Creates an instance of this class with the parameter name.</summary>
    /// <param>paramName is the name of the argument that does not fall into an expected range.</param>
    public ArgumentGreaterThanOrEqualToZeroException(string paramName)
        : base(paramName)
    {
    }

    /// <summary>Creates an instance of this class with the parameter name and actual value.</summary>
    /// <param>paramName is the name of the argument that does not fall into an expected range.</param>
    /// <param>actualValue is the value that was given to the parameter.</param>
    public ArgumentGreaterThanOrEqualToZeroException(string paramName, object actualValue)
        : base(paramName, actualValue, paramName + " cannot be greater than or equal to zero")
    {
    }

    /// <summary>Creates an instance of this class with the error messageand and inner exception.</summary>
    /// <param>message is the error string for this exception.</param>    
    /// <param>innerException is the exception that is the cause of this exception.</param>    
    public ArgumentGreaterThanOrEqualToZeroException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    /// <summary>Creates an instance of this class with the parameter name and the error message.</summary>
    /// <param>paramName is the name of the argument that does not fall into an expected range.</param>
    /// <param>message is the error string for this exception.</param>   
    public ArgumentGreaterThanOrEqualToZeroException(string paramName, string message)
        : base(paramName, message)
    {
    }

    /// <summary>Creates an instance of this class with the parameter name, actual value and error message.</summary>
    /// <param>paramName is the name of the argument that does not fall into an expected range.</param>
    /// <param>actualValue is the value that was given to the parameter.</param>
    /// <param>message is the error string for this exception.</param>
    public ArgumentGreaterThanOrEqualToZeroException(string paramName, object actualValue, string message)
        : base(paramName, actualValue, message)
    {
    }

    /// <summary>Returns the ArgumentGreaterThanOrEqualToZeroException object with serialized data.</summary>    
    protected ArgumentGreaterThanOrEqualToZeroException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}

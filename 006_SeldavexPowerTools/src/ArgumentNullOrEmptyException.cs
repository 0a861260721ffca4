using System;

namespace Seldavex.PowerTools;

/// <summary>Represents an error where an argument to a method is null or empty.</summary>
[Serializable]
public class ArgumentNullOrEmptyException : ArgumentNullException
{
    /// <summary>Creates an instance of this class with the parameter name.</summary>
    /// <param>paramName is the name of the argument that is null or empty.</param>
    public ArgumentNullOrEmptyException(string paramName)
        : base(paramName, paramName + " cannot be null or empty")
    {
    }
}

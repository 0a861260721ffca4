using System;

namespace Seldavex.PowerTools;

/// <summary>Represents an error where an argument to a method is null, empty or only white space.</summary>
[Serializable]
public class ArgumentNullOrWhiteSpaceException : ArgumentNullException
{
    /// <summary>Creates an instance of this class with the parameter name.</summary>
    /// <param>paramName is the name of the argument that is null, empty or white space.</param>
    public ArgumentNullOrWhiteSpaceException(string paramName)
        : base(paramName, paramName + " cannot be null, empty or white space")
    {
    }
}

using System;

namespace Seldavex.PowerTools;

/// <summary>Represents an error where a value that should have been set is null.</summary>
[Serializable]
public class UnexpectedNullException : InvalidOperationException
{
    /// <summary>Creates an instance of this class with the name of the null value.</summary>
    public UnexpectedNullException(string name)
        : base(name + " was unexpectedly null")
    {
    }
}

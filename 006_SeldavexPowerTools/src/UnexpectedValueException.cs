using System;

namespace Seldavex.PowerTools;

/// <summary>Represents an error where a value differs from the one expected.</summary>
[Serializable]
public class UnexpectedValueException : InvalidOperationException
{
    /// <summary>Creates an instance of this class with the name, actual and expected values.</summary>
    public UnexpectedValueException(string name, object actualValue, object expectedValue)
        : base($"{name} has the unexpected value '{actualValue}'; expected '{expectedValue}'")
    {
    }
}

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
        Name = name;
        ActualValue = actualValue;
        ExpectedValue = expectedValue;
    }

    /// <summary>The name of the value.</summary>
    public string Name { get; }

    /// <summary>The value found.</summary>
    public object ActualValue { get; }

    /// <summary>The value expected.</summary>
    public object ExpectedValue { get; }
}

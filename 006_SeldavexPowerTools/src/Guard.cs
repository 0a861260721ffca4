using System;
using System.Collections;

namespace Seldavex.PowerTools;

/// <summary>
/// Argument checks. Each check returns its argument when it passes and throws otherwise, so it can
/// be used inline in assignments; every check can also be called as an extension method.
/// </summary>
public static class Guard
{
    /// <summary>Throws <see cref="ArgumentNullException"/> when the value is null.</summary>
    public static T AgainstNull<T>(this T value, string paramName)
    {
        if (value == null)
        {
            throw new ArgumentNullException(paramName);
        }

        return value;
    }

    /// <summary>Throws <see cref="ArgumentNullOrEmptyException"/> when the string is null or empty.</summary>
    public static string AgainstNullOrEmpty(this string value, string paramName)
    {
        if (string.IsNullOrEmpty(value))
        {
            throw new ArgumentNullOrEmptyException(paramName);
        }

        return value;
    }

    /// <summary>Throws <see cref="ArgumentNullOrEmptyException"/> when the collection is null or has no items.</summary>
    public static T AgainstNullOrEmpty<T>(this T value, string paramName) where T : IEnumerable
    {
        if (value == null)
        {
            throw new ArgumentNullOrEmptyException(paramName);
        }

        var enumerator = value.GetEnumerator();
        try
        {
            if (!enumerator.MoveNext())
            {
                throw new ArgumentNullOrEmptyException(paramName);
            }
        }
        finally
        {
            (enumerator as IDisposable)?.Dispose();
        }

        return value;
    }

    /// <summary>Throws <see cref="ArgumentNullOrWhiteSpaceException"/> when the string is null, empty or only white space.</summary>
    public static string AgainstNullEmptyOrWhiteSpace(this string value, string paramName)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            throw new ArgumentNullOrWhiteSpaceException(paramName);
        }

        return value;
    }

    /// <summary>Throws <see cref="ArgumentOutOfRangeException"/> when the number is less than or equal to zero.</summary>
    public static T AgainstNumbersLessThanOrEqualToZero<T>(this T value, string paramName) where T : struct, IComparable<T>
    {
        if (value.CompareTo(default) <= 0)
        {
            throw new ArgumentOutOfRangeException(paramName, value, paramName + " must be greater than zero");
        }

        return value;
    }

    /// <summary>Throws <see cref="ArgumentOutOfRangeException"/> when the number is less than zero.</summary>
    public static T AgainstNumbersLessThanZero<T>(this T value, string paramName) where T : struct, IComparable<T>
    {
        if (value.CompareTo(default) < 0)
        {
            throw new ArgumentOutOfRangeException(paramName, value, paramName + " must be greater than or equal to zero");
        }

        return value;
    }

    /// <summary>Throws <see cref="ArgumentEqualToZeroException"/> when the number is zero.</summary>
    public static T AgainstNumbersEqualToZero<T>(this T value, string paramName) where T : struct, IComparable<T>
    {
        if (value.CompareTo(default) == 0)
        {
            throw new ArgumentEqualToZeroException(paramName, value, paramName + " cannot be equal to zero");
        }

        return value;
    }

    /// <summary>Throws <see cref="ArgumentDefaultValueException{TValue}"/> when the value is its type's default.</summary>
    public static T AgainstDefaultValue<T>(this T value, string paramName) where T : struct
    {
        if (value.Equals(default(T)))
        {
            throw new ArgumentDefaultValueException<T>(paramName);
        }

        return value;
    }

    /// <summary>Throws <see cref="ArgumentException"/> with the message when <paramref name="isInvalid"/> is true.</summary>
    public static void AgainstArgumentInvalid(this bool isInvalid, string paramName, string message)
    {
        if (isInvalid)
        {
            throw new ArgumentException(message, paramName);
        }
    }
}

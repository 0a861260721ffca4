using System;
using System.Collections.Concurrent;

namespace Seldavex.PowerTools
{
    /// <summary>
    /// Maps enum members to and from the strings given by their SeldavexValueAttribute.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Convert a seldavex enum string value to the equivalent TEnum.
        /// E.g. "scatterplot".ParseSeldavexValue<SeldavexMark>(); => SeldavexMark.Scatterplot.
        /// </summary>
        /// <param name="value">The string of a Seldavex enum value.</param>
        /// <param name="defaultValue">Default value to return if value could not be parsed.</param>
        /// <typeparam name="T">The type of the Seldavex enum.</typeparam>
        /// <returns>Typed enum value.</returns>
        public static T ParseSeldavexValue<T>(this string value, T defaultValue)
            where T : struct, IConvertible
        {
            // The struct and IConvertible constraint still admits non-enum types such as int, so
            // the enum check has to happen at run time.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an Enum type.");
            }

            // Walks every member, so the cost grows with the enum size; the attribute strings
            // themselves are cached.
            foreach (var enumValue in Enum.GetValues(typeof(T)))
            {
                var seldavexValue = GetSeldavexValue((Enum)enumValue);
                // This overload compares case-insensitively, like the two overloads below, so
                // "Scatterplot" resolves to the same member as "scatterplot".
                if (string.Equals(seldavexValue, value, StringComparison.OrdinalIgnoreCase))
                {
                    return (T)enumValue;
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Convert a seldavex enum string value to the equivalent TEnum.
        /// E.g. "scatterplot".ParseSeldavexValue<SeldavexMark>(); => SeldavexMark.Scatterplot.
        /// </summary>
        /// <param name="value">The string of a Seldavex enum value.</param>
        /// <typeparam name="T">The type of the Seldavex enum.</typeparam>
        /// <returns>Typed enum value.</returns>
        public static T ParseSeldavexValue<T>(this string value)
            where T : struct, IConvertible
        {
            // This overload throws when nothing matches, where the others return a default or
            // null.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an Enum type.");
            }

            foreach (var enumValue in Enum.GetValues(typeof(T)))
            {
                var seldavexValue = GetSeldavexValue((Enum)enumValue);

                // Case-insensitive match, so "SCATTERPLOT" and "scatterplot" resolve to the same
                // member.
                if (SeldavexConstants.CaseInsensitiveStringComparer.Equals(seldavexValue, value))
                {
                    return (T)enumValue;
                }
            }

            throw new ArgumentException(
                $"Unrecognized value. Value: {value.GetToStringOrNullDebugText()}",
                nameof(value));
        }

        /// <summary>
        /// Try to convert a seldavex enum string value to the equivalent TEnum.
        /// E.g. "scatterplot".TryParseSeldavexValue<SeldavexMark>(); => SeldavexMark.Scatterplot.
        /// </summary>
        /// <param name="value">The string of a Seldavex enum value.</param>
        /// <typeparam name="T">The type of the Seldavex enum.</typeparam>
        /// <returns>Typed enum value or null if could not be parsed.</returns>
        public static T? TryParseSeldavexValue<T>(this string value)
            where T : struct, IConvertible
        {
            // A boxed enum unboxes straight to T?, and a null result becomes a T? with no value.
            return (T?)TryParseSeldavexValue(value, typeof(T));
        }

        /// <summary>
        /// Try to convert a seldavex enum string value to the equivalent TEnum.
        /// E.g. "scatterplot".TryParseSeldavexValue(typeof(SeldavexMark)); => SeldavexMark.Scatterplot.
        /// </summary>
        /// <param name="value">The string of a Seldavex enum value.</param>
        /// <param name="enumType">Type of the seldavex enum.</param>
        /// <returns>.net enum value or null if could not be parsed.</returns>
        public static object? TryParseSeldavexValue(this string value, Type enumType)
        {
            // Non-enum types throw rather than return null, so null always means that no member
            // matched.
            if (!enumType.IsEnum)
            {
                throw new ArgumentException(enumType.Name + " must be an Enum type.");
            }

            foreach (var enumValue in Enum.GetValues(enumType))
            {
                // A member with no file value (such as an Unknown default) cannot match, so it is
                // passed over rather than asked for a value it does not have.
                if (!enumType.GetField(enumValue.ToString()!)!.IsDefined(typeof(SeldavexValueAttribute), false))
                {
                    continue;
                }

                var seldavexValue = GetSeldavexValue((Enum)enumValue);
                if (string.Equals(seldavexValue, value, StringComparison.OrdinalIgnoreCase))
                {
                    return enumValue;
                }
            }

            return null;
        }

        /// <summary>
        /// Shared across all enum types; boxed enum keys compare by type and value, so equal
        /// numbers in different enums never collide.
        /// </summary>
        private static ConcurrentDictionary<Enum, string> _seldavexValueCache = new ConcurrentDictionary<Enum, string>();

        /// <summary>
        /// Gets the Seldavex string representation for a given .NET Enum value.
        /// </summary>
        /// <param name="enumValue">The .Net value of a Seldavex enum.</param>
        /// <returns>The corresponding Seldavex string value.</returns>
        /// <exception cref="ArgumentException"><paramref name="enumValue"/> was not found in cache and did not have a <see cref="SeldavexValueAttribute"/>.</exception>
        public static string GetSeldavexValue(this Enum enumValue)
        {
            // A null Enum yields an empty string rather than an exception.
            if (enumValue == null)
            {
                return string.Empty;
            }

            // The factory can run more than once under contention, but it always gives the same
            // string, so only one ends up cached.
            return _seldavexValueCache.GetOrAdd(enumValue, ev =>
            {
                // Uses ToString to find the field, so a value with no named member, or a combined
                // flags value, finds no field and fails.
                var fieldInfo = ev.GetType().GetField(ev.ToString());
                var seldavexValueAttribute = fieldInfo.GetCustomAttributes(typeof(SeldavexValueAttribute), false) as SeldavexValueAttribute[];

                // A member without the attribute throws, and nothing is cached for it, so every
                // call for it throws again.
                if (seldavexValueAttribute == null || seldavexValueAttribute.Length == 0)
                {
                    throw new ArgumentException($"enumValue did not have the {nameof(SeldavexValueAttribute)}. Value: {enumValue.GetToStringOrNullDebugText()}",
                        nameof(enumValue));
                }

                return seldavexValueAttribute[0].Value;
            });
        }

        /// <summary>
        /// Gets the Seldavex string representation for a given .NET Enum value.
        /// </summary>
        /// <param name="enumValue">The .Net value of a Seldavex enum.</param>
        /// <returns>The corresponding Seldavex string value.</returns>
        /// <exception cref="ArgumentException"><paramref name="enumValue"/> was not found in cache and did not have a <see cref="SeldavexValueAttribute"/>.</exception>
        /// <exception cref="ArgumentException">TEnum was not an Enum type.</exception>
        public static string GetSeldavexValue<TEnum>(this TEnum enumValue)
            where TEnum : struct, IConvertible
        {
            // The generic overload repeats the enum check because its constraint cannot ensure an
            // enum type.
            if (!typeof(TEnum).IsEnum)
            {
                throw new ArgumentException($"{nameof(TEnum)} must be an Enum type.");
            }

            return GetSeldavexValue(enumValue as Enum);
        }
    }
}

/*
 * Named-column reading helpers for IDataReader rows. Each method resolves the column through
 * GetOrdinal and returns it as a CLR type. The Nullable variants map DBNull to null, and the
 * non-nullable wrappers throw InvalidOperationException with the field name when the column is
 * null. Several readers go through the string GetValue overload, which already turns DBNull into
 * null, and then widen whichever boxed integer width the provider returned. Methods that call the
 * typed IDataReader getters directly rely on the provider's own conversion and null handling.
 * Every public method first passes the reader to Guard.AgainstNull.
 */
using System;
using System.Data;
using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Server.Data
{
    public static class DataReaderExtensions
    {
        /// <summary>
        /// This is the base of most readers below. GetOrdinal resolves the name, so an unknown name
        /// fails there, and a DBNull result comes back as plain null so callers test only for null.
        /// </summary>
        public static object GetValue(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var value = reader.GetValue(reader.GetOrdinal(field));

            return value == DBNull.Value ? null : value;
        }

        /// <summary>
        /// There is no DBNull check here, so a null column goes straight to the provider's typed
        /// GetGuid.
        /// </summary>
        public static Guid GetGuid(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var ordinal = reader.GetOrdinal(field);

            return reader.GetGuid(ordinal);
        }

        public static Guid? GetNullableGuid(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var ordinal = reader.GetOrdinal(field);

            // GetValue is read only to test for DBNull; the typed GetGuid then reads the same
            // ordinal a second time.
            if (reader.GetValue(ordinal) == DBNull.Value)
            {
                return null;
            }
            return reader.GetGuid(ordinal);
        }

        /// <summary>
        /// Reads through the provider's typed getter with no null handling.
        /// </summary>
        public static short GetInt16(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var ordinal = reader.GetOrdinal(field);
            return reader.GetInt16(ordinal);
        }

        /// <summary>
        /// Non-null wrapper over GetNullableInt32, so it accepts byte, short and int columns. For
        /// example, a boxed short 7 returns 7.
        /// </summary>
        public static int GetInt32(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var value = reader.GetNullableInt32(field);
            if (value == null)
            {
                throw new InvalidOperationException("Field was null. Field: \"" + field + "\"");
            }

            return value.Value;
        }

        public static int? GetNullableInt32(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            // The unqualified call binds to this class's GetValue(reader, field), so DBNull
            // arrives here as null.
            var value = GetValue(reader, field);
            if (value == null || value == DBNull.Value)
            {
                return null;
            }

            // Boxed values are matched by exact type, so only byte, short and int widen to int. A
            // long, even a small one, falls through to the exception.
            if (value is byte byteValue)
            {
                return byteValue;
            }

            if (value is short shortValue)
            {
                return shortValue;
            }

            if (value is int intValue)
            {
                return intValue;
            }

            throw new InvalidOperationException($"{nameof(IDataReader)} returned unsupported type for {nameof(field)} \"{field}\". Type: {value.GetType().Name}");
        }

        /// <summary>
        /// Non-null wrapper over GetNullableInt64, throwing with the field name when the column is
        /// null.
        /// </summary>
        public static long GetInt64(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var value = reader.GetNullableInt64(field);
            if (value == null)
            {
                throw new InvalidOperationException("Field was null. Field: \"" + field + "\"");
            }

            return value.Value;
        }

        public static long? GetNullableInt64(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var value = GetValue(reader, field);
            if (value == null || value == DBNull.Value)
            {
                return null;
            }

            // Same widening as GetNullableInt32 plus long. A decimal or any other numeric type
            // still throws.
            if (value is byte byteValue)
            {
                return byteValue;
            }

            if (value is short shortValue)
            {
                return shortValue;
            }

            if (value is int intValue)
            {
                return intValue;
            }

            if (value is long longValue)
            {
                return longValue;
            }

            throw new InvalidOperationException($"{nameof(IDataReader)} returned unsupported type for {nameof(field)} \"{field}\". Type: {value.GetType().Name}");
        }

        public static string GetString(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var ordinal = reader.GetOrdinal(field);
            var value = reader.GetValue(ordinal);

            // A string is returned as is and DBNull as null. Any other boxed type, such as an int,
            // is not converted but throws with its type name.
            if (value is string @string)
            {
                return @string;
            }

            if (value == DBNull.Value)
            {
                return null;
            }

            throw new InvalidOperationException($"{nameof(IDataReader)} returned unsupported type for {nameof(field)} \"{field}\". Type: {value.GetType().Name}");
        }

        public static T GetEnumValue<T>(this IDataReader reader, string field)
            where T : struct
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            // Goes through GetNullableEnumValue, so both text and integer columns are accepted.
            var value = reader.GetNullableEnumValue<T>(field);
            if (value == null)
            {
                throw new InvalidOperationException("Field was null. Field: \"" + field + "\"");
            }

            return value.Value;
        }

        public static T? GetNullableEnumValue<T>(this IDataReader reader, string field)
            where T : struct
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var value = GetValue(reader, field);
            if (value == null || value == DBNull.Value)
            {
                return null;
            }

            T result;

            // Text columns are parsed as enum member names with Enum.Parse, which is
            // case-sensitive and throws for an unknown name.
            if (value is string @string)
            {
                result = (T)Enum.Parse(typeof(T), @string);
            }
            else if (value is byte numByte)
            {
                // Numeric columns go through Enum.ToObject, which does not check that the number
                // is a defined member. For example, 42 for an enum with members 0 and 1 yields
                // (T)42.
                result = (T)Enum.ToObject(typeof(T), numByte);
            }
            else if (value is short numShort)
            {
                result = (T)Enum.ToObject(typeof(T), numShort);
            }
            else if (value is int numInt)
            {
                result = (T)Enum.ToObject(typeof(T), numInt);
            }
            else if (value is long numLong)
            {
                result = (T)Enum.ToObject(typeof(T), numLong);
            }
            else
            {
                throw new InvalidOperationException($"{nameof(IDataReader)} returned unsupported type for {nameof(field)} \"{field}\". Type: {value.GetType().Name}");
            }

            return result;
        }
        
        /// <summary>
        /// Returns the provider's DateTime as read, Kind included, with no UTC handling.
        /// </summary>
        public static DateTime GetDateTime(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var ordinal = reader.GetOrdinal(field);
            return reader.GetDateTime(ordinal);
        }

        /// <summary>
        /// Checks DBNull through the ordinal-based GetValue, then reads with the typed GetDateTime
        /// and passes the result through EnsureUtcKind.
        /// </summary>
        public static DateTime? GetNullableDateTimeUtc(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var ordinal = reader.GetOrdinal(field);
            if (reader.GetValue(ordinal) == DBNull.Value)
            {
                return null;
            }

            return reader.GetDateTime(ordinal).EnsureUtcKind();
        }

        public static DateTime GetDateTimeUtc(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            // Same path as GetNullableDateTimeUtc, but it throws with the field name instead of
            // returning null.
            var value = GetNullableDateTimeUtc(reader, field);
            if (value == null)
            {
                throw new InvalidOperationException("Field was null. Field: \"" + field + "\"");
            }
            return value.Value;
        }

        public static bool GetBoolean(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var ordinal = reader.GetOrdinal(field);
            return reader.GetBoolean(ordinal);
        }

        public static bool? GetNullableBoolean(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var value = reader.GetValue(field);
            // Only a boxed bool yields a value. DBNull, which is already null after GetValue, and
            // any non-bool such as an integer 1 both return null.
            if (value is bool)
            {
                return (bool)value;
            }

            return null;
        }

        public static decimal GetDecimal(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            var ordinal = reader.GetOrdinal(field);
            return reader.GetDecimal(ordinal);
        }

        public static decimal? GetNullableDecimal(this IDataReader reader, string field)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            // GetValue(field) maps DBNull to null, so this null test serves as the DBNull check.
            // The typed GetDecimal then reads the column again.
            if (reader.GetValue(field) != null)
            {
                var ordinal = reader.GetOrdinal(field);
                return reader.GetDecimal(ordinal);
            }

            return null;
        }

        /// <summary>
        /// Converts a millisecond-count column to a TimeSpan; for example, an int 1500 gives 1.5
        /// seconds.
        /// </summary>
        public static TimeSpan? GetNullableTimeSpanFromMilliseconds(this IDataReader reader, string millisecondsField)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            // Reads through the ordinal-based GetValue, so DBNull is tested directly here rather
            // than as null.
            var value = reader.GetValue(reader.GetOrdinal(millisecondsField));
            if (value == DBNull.Value)
            {
                return null;
            }

            TimeSpan timeSpan;

            // Accepted boxed types are short, int, long, float, double and decimal. A byte column
            // is not among them and throws below.
            if (value is short valueInt16)
            {
                timeSpan = TimeSpan.FromMilliseconds(valueInt16);
            }
            else if (value is int valueInt32)
            {
                timeSpan = TimeSpan.FromMilliseconds(valueInt32);
            }
            else if (value is long valueInt64)
            {
                timeSpan = TimeSpan.FromMilliseconds(valueInt64);
            }
            else if (value is float valueFloat)
            {
                timeSpan = TimeSpan.FromMilliseconds(valueFloat);
            }
            else if (value is double valueDouble)
            {
                timeSpan = TimeSpan.FromMilliseconds(valueDouble);
            }
            else if (value is decimal valueDecimal)
            {
                // decimal does not convert implicitly to double, so it is converted explicitly
                // with PTCulture.Default first.
                timeSpan = TimeSpan.FromMilliseconds(Convert.ToDouble(valueDecimal, PTCulture.Default));
            }
            else
            {
                throw new InvalidOperationException($"{nameof(IDataReader)} returned unsupported type for {nameof(millisecondsField)} \"{millisecondsField}\". Type: {value.GetType().Name}");
            }

            return timeSpan;
        }
        
        public static TimeSpan GetTimeSpanFromMilliseconds(this IDataReader reader, string millisecondsField)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            // Non-null wrapper, so it accepts the same column types as
            // GetNullableTimeSpanFromMilliseconds.
            var value = reader.GetNullableTimeSpanFromMilliseconds(millisecondsField);
            if (value == null)
            {
                throw new InvalidOperationException("Field was null. Field: \"" + millisecondsField + "\"");
            }
            return value.Value;
        }
        
        /// <summary>
        /// Builds a DateTime from five separate integer columns, with seconds and fractions always
        /// zero.
        /// </summary>
        public static DateTime GetDateTimeUtc(this IDataReader reader, string yearField, string monthField, string dayField, string hourField, string minuteField)
        {
            Guard.AgainstNull(reader, nameof(reader));
            
            // These GetInt32 calls pass an ordinal, so they bind to IDataReader's own typed
            // getter, not the widening extension above. A smallint or null column is left to the
            // provider.
            var year = reader.GetInt32(reader.GetOrdinal(yearField));
            var month = reader.GetInt32(reader.GetOrdinal(monthField));
            var day = reader.GetInt32(reader.GetOrdinal(dayField));
            var hour = reader.GetInt32(reader.GetOrdinal(hourField));
            var minute = reader.GetInt32(reader.GetOrdinal(minuteField));

            // The constructor throws ArgumentOutOfRangeException for an impossible combination,
            // such as month 13 or hour 24. The values are stamped Utc as they are, with no time
            // zone shift.
            return new DateTime(year, month, day, hour, minute, 0, DateTimeKind.Utc);
        }
    }
}

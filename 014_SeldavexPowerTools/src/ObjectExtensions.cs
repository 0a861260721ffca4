namespace Seldavex.PowerTools
{
    internal static class ObjectExtensions
    {
        /// <summary>
        /// Gets object's allocated ToString() in double quotes or the string "NULL" if object is null.
        /// </summary>
        public static string GetToStringOrNullDebugText(this object? obj)
        {
            // Quotes the value so empty or whitespace strings stay visible in messages, for
            // example "" against NULL.
            return obj == null
                ? "NULL"
                : "\"" + obj + "\"";
        }
    }
}

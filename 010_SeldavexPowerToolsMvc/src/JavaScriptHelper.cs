/*
 * Makes a random JavaScript identifier from a random file name with the dot removed. An underscore
 * is added in front when it starts with a digit.
 */
using System.IO;

namespace Seldavex.PowerTools.Mvc
{
    public static class JavaScriptHelper
    {
        public static string GetRandomVariableName() 
        {
            var result = Path.GetRandomFileName().Replace(".", "", System.StringComparison.Ordinal);
            if (char.IsDigit(result[0]))
            {
                result = $"_{result}";
            }

            return result;
        } 
    }
}

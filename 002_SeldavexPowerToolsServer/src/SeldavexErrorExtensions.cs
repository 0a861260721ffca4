/*
 * Formats an error's code, summary and detail as three labeled lines. It substitutes "<null>" for
 * a null error or for any null field.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    internal static class SeldavexErrorExtensions
    {
        public static string ToSeldavexErrorString(this ISeldavexError error)
        {
            if (error == null)
            {
                return "<null>";
            }

            return $"Code: {error.Code.GetValueOrNullPlaceholder()}\n" +
                   $"Summary: {error.Summary.GetValueOrNullPlaceholder()}\n" +
                   $"Detail: {error.Detail.GetValueOrNullPlaceholder()}";
        }
    }
}

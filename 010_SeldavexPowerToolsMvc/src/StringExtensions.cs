/*
 * Wraps a string, taken as already-serialized JSON, in a ContentResult with content type
 * application/json; the text is neither parsed nor checked.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Seldavex.PowerTools.Mvc
{
    public static class StringExtensions
    {
        public static ContentResult ToJsonContentResult(this string jsonText)
        {
            return new ContentResult()
            {
                Content = jsonText,
                ContentType = "application/json"
            };
        }
    }
}

/*
 * Adds a Razor page extension for asking whether the build is a debug build; it returns false for
 * every page and checks nothing.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Encodings.Web;
using System.Web;

using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.DependencyInjection;

namespace Seldavex.PowerTools.Mvc
{
    public static class RazorPageExtensions
    {
        public static bool IsDebugBuild(this IRazorPage page)
        {
            return false;
        }
    }
}

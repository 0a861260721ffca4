/*
 * Adjusts MVC options. One method adds the antiforgery filter, resolved from the container, and a
 * controller naming convention. The other lets the Newtonsoft JSON input formatter accept the
 * media types used for content security policy reports.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Microsoft.Net.Http.Headers;
using System.Linq;

namespace Seldavex.PowerTools.Mvc
{
    public static class MvcOptionsExtensions
    {
        public static MvcOptions ConfigurePowerToolsMvcOptions(this MvcOptions options)
        {
            options.Filters.AddService(typeof(AjaxAntiforgeryFilter));
            options.Conventions.Add(new ControllerNameConvention());

            return options;
        }

        public static MvcOptions ConfigureMvcOptionsCspMediaType(this MvcOptions options)
        {
            // The list holds only Newtonsoft input formatters; if there are none, nothing changes.
            var jsonInputFormatterList = options.InputFormatters.OfType<Microsoft.AspNetCore.Mvc.Formatters.NewtonsoftJsonInputFormatter>()
                                                                .ToList();

            foreach (var jsonInputFormatter in jsonInputFormatterList)
            {
                // Report bodies sent as application/csp-report or application/reports+json are
                // then bound like ordinary JSON.
                jsonInputFormatter.SupportedMediaTypes.Add(MediaTypeHeaderValue.Parse(new StringSegment("application/csp-report")));
                jsonInputFormatter.SupportedMediaTypes.Add(MediaTypeHeaderValue.Parse(new StringSegment("application/reports+json")));
            }

            return options;
        }
    }
}

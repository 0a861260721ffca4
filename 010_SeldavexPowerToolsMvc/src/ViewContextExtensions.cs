/*
 * Renders a named partial view to an HTML string from inside a view, without needing a controller.
 * It copies the current view data with the given model and builds a child view context that writes
 * into a string buffer. It locates the view through the composite view engine as a non-main page
 * and returns whatever was written. If no view is found, the result is empty, not an error.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

using Microsoft.AspNetCore.Html;
using Microsoft.Extensions.DependencyInjection;

using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Seldavex.PowerTools.Mvc
{
    public static class ViewContextExtensions
    {
        /*
         * NOTE: This is a modified version of a partial view render helper which takes in context and doesn't require caller to pass a controller
         */
        public static async Task<IHtmlContent> RenderPartialView(this ViewContext context, string viewName, object model = null)
        {
            using (StringWriter sw = new StringWriter())
            {               
                ViewDataDictionary viewData = new ViewDataDictionary(context.ViewData)
                {
                    Model = model
                };

                ViewContext partialViewContext = new ViewContext(context, context.View, viewData, context.TempData, sw, new HtmlHelperOptions());
                ViewEngineResult findPartialView = context.HttpContext.RequestServices.GetRequiredService<ICompositeViewEngine>().FindView(context, viewName, false);

                if (findPartialView.View != null)
                {
                    await findPartialView.View.RenderAsync(partialViewContext);
                }

                return new HtmlString(partialViewContext.Writer.ToString());
            }
        }
    }
}

/*
 * A Razor page base whose Model returns the view data's model, or the default value when ViewData
 * is null.
 */
using Microsoft.AspNetCore.Mvc.Razor;

namespace Seldavex.PowerTools.Mvc
{
    public abstract class NonNullableRazorPage<TModel> : RazorPage<TModel>
    {
        public new TModel Model => ViewData is not null ? ViewData.Model : default;
    }
}

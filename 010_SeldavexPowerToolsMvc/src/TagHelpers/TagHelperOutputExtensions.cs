using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    public static class TagHelperOutputExtensions
    {
        /// <summary>
        /// Adds a class to the element's class attribute unless it is there already.
        /// </summary>
        public static void AddCssClass(this TagHelperOutput output, string cssClass)
        {
            var current = output.Attributes.TryGetAttribute("class", out var attribute) ? attribute.Value?.ToString() : null;

            if (string.IsNullOrEmpty(current))
            {
                output.Attributes.SetAttribute("class", cssClass);
                return;
            }

            if (current.Split(' ', StringSplitOptions.RemoveEmptyEntries).Contains(cssClass, StringComparer.Ordinal))
                return;

            output.Attributes.SetAttribute("class", current + " " + cssClass);
        }

        /// <summary>
        /// Copies the builder's attributes to the element: classes are added to the element's
        /// classes, other attributes are set where the element has none of that name.
        /// </summary>
        public static void MergeAttributes(this TagHelperOutput output, TagBuilder tagBuilder)
        {
            foreach (var attribute in tagBuilder.Attributes)
            {
                if (attribute.Key == "class")
                {
                    foreach (var cssClass in (attribute.Value ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries))
                        output.AddCssClass(cssClass);
                }
                else if (!output.Attributes.ContainsName(attribute.Key))
                {
                    output.Attributes.Add(attribute.Key, attribute.Value);
                }
            }
        }
    }
}

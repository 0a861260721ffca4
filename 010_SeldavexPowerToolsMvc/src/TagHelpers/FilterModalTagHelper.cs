/*
 * Renders a <filter-modal> element as a dialog shell whose child content becomes the body of a
 * form. Opening markup goes into PreContent and the matching closing markup into PostContent, so
 * the two strings must stay balanced. Footer buttons depend on the Features flags. Every generated
 * id is built from Id, so client script can find the heading and the buttons.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("filter-modal")]
    public class FilterModalTagHelper : TagHelper
    {
        [HtmlAttributeName("id")]
        public string? Id { get; set; }

        [HtmlAttributeName("title")]
        public string Title { get; set; } = string.Empty;

        [HtmlAttributeName("under-construction")]
        public bool UnderConstruction { get; set; }

        [HtmlAttributeName("size")]
        public ModalSize Size { get; set; }

        [HtmlAttributeName("features")]
        public FilterModalFeatures Features { get; set; } = FilterModalFeatures.All;


        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            // Id feeds the element id and each js-{Id}-... id, so rendering stops here rather than
            // emitting ids such as js--apply.
            if (string.IsNullOrEmpty(Id))
            {
                throw new ArgumentException("Cannot be null or empty", nameof(Id));
            }

            var preview = UnderConstruction ? "<div class=\"under-construction\">Preview</div>" : string.Empty;

            // Modal size
            string size = string.Empty;
            // Only Small and Large add a size class; any other Size value leaves the default
            // dialog width.
            switch(Size)
            {
                case ModalSize.Small:
                    size = " modal-sm";
                    break;
                case ModalSize.Large:
                    size = " modal-lg";
                    break;
            }

            output.TagName = "div";
            output.Attributes.SetAttribute("id", Id);
            output.TagMode = TagMode.StartTagAndEndTag;
            // SetAttribute replaces existing values, so any class, role or tabindex written on the
            // tag is overwritten.
            output.Attributes.SetAttribute("class", "modal fade");
            output.Attributes.SetAttribute("role", "dialog");
            output.Attributes.SetAttribute("tabindex", "-1");

            // Opens the dialog, content, form and body containers; the author's child content
            // renders between this and PostContent, so it lands inside modal-body.
            output.PreContent.AppendHtml($@"
                <div class=""modal-dialog{size}"">
                    {preview}
                    <div class=""modal-content"">
                    <form>
                        <div class=""modal-header"">
                            <h3 class=""modal-title"" id =""js-{Id}-heading"">{Title}</h3>
                        </div>
                        <div class=""modal-body"">
            ");

            string clear = string.Empty;
            // Clear and Edit are tested independently, so any mix of the two flags is valid.
            if (Features.HasFlag(FilterModalFeatures.Clear))
            {
                clear = "<button type=\"button\" id=\"js-" + Id + @"-clear"" class=""btn btn-default pull-left"" data-dismiss=""modal""><img aria-hidden='true' alt='Clear icon' role='presentation' src='data:image/svg+xml,%3Csvg%20xmlns%3D%22http%3A%2F%2Fwww.w3.org%2F2000%2Fsvg%22%20width%3D%2212%22%20height%3D%2212%22%20viewBox%3D%220%200%2012%2012%22%3E%0A%20%20%3Cpolygon%20fill%3D%22%23666%22%20fill-rule%3D%22evenodd%22%20points%3D%2210.303%201%2011.01%201.707%206.712%206.005%2010.899%2010.192%2010.192%2010.899%206.005%206.712%201.818%2010.899%201.111%2010.192%205.298%206.005%201%201.707%201.707%201%206.005%205.298%22%3E%3C%2Fpolygon%3E%0A%3C%2Fsvg%3E' style='user-select: none; flex-shrink: 0;' />&nbsp;Clear</button>";
            }

            string editButtons = string.Empty;
            if (Features.HasFlag(FilterModalFeatures.Edit))
            {
                // With Id "filters" this yields js-filters-apply and js-filters-cancel; Apply is a
                // submit button, so it submits the surrounding form.
                editButtons = $@"<button type=""submit"" id=""js-{Id}-apply"" class=""btn btn-primary"" data-dismiss=""modal"">Apply</button>
                                 <button type=""button"" id=""js-{Id}-cancel"" class=""btn btn-default"" data-dismiss=""modal"">Cancel</button>";
            }
            else
            {
                // Without Edit a single OK button is shown, but it keeps the js-{Id}-cancel id, so
                // script bound to the cancel id works in both modes.
                editButtons = "<button type=\"button\" id=\"js-" + Id + @"-cancel"" class=""btn btn-primary"" data-dismiss=""modal"">OK</button>";
            }

            // Closes modal-body first, then adds the footer and closes the form, modal-content and
            // modal-dialog opened in PreContent.
            output.PostContent.AppendHtml($@"
                    </div>
                            <div class=""modal-footer"">
                                {clear}
                                {editButtons}
                            </div>
                        </form>
                    </div>
                </div>");
        }
    }
}

/*
 * Renders a <KBFileSize> element as a span showing a kilobyte value as a formatted file size, and
 * keeps the raw kilobytes in a totalKilobytes attribute.
 */
using Seldavex.PowerTools.Text;
using System;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("KBFileSize")]
    public class KBFileSizeTagHelper : TagHelper
    {
        public const int KB_TO_B = 1024;

        [HtmlAttributeName("KBValue")]
        public decimal? KBValue { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            int fileSizeRate = KB_TO_B;
            
            output.TagName = "span";
            output.TagMode = TagMode.StartTagAndEndTag;

            if (KBValue == null)
            {
                // Leave tag blank on null value
                return;
            }

            output.Attributes.Add("totalKilobytes", $"{KBValue}");

            // The value is converted to bytes first, so 2 KB is passed as 2048 to the fs:f1
            // format. Every ".0" in the result is then removed, so a whole-number output loses its
            // decimal.
            var content = string.Format(FileSizeFormatter.GetFormatter(),
                "{0:fs:f1}", KBValue * fileSizeRate)
                .Replace(".0", String.Empty, StringComparison.Ordinal);

            output.Content.SetContent(content);
        }
    }
}

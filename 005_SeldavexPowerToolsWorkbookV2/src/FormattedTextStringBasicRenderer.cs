/*
 * Replaces known variable tags in a string with fixed or computed values, without needing a
 * workbook or sheet. Render builds a case-insensitive map from tag to value, lets
 * FormattedTextVariableParser find the tags, and substitutes them from the last to the first. Tags
 * missing from the map stay as written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;


namespace Seldavex.PowerTools.Workbook.V2
{
    internal class FormattedTextStringBasicRenderer : IFormattedTextStringRenderer
    {

        /// <summary>
        /// Computed once on first use. It is the current Windows identity name, or null on other
        /// platforms, which renders as an empty string.
        /// </summary>
        private readonly Lazy<string> _userName;

        public FormattedTextStringBasicRenderer()
        {
            _userName = new Lazy<string>(
                () =>
                {
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        var id = WindowsIdentity.GetCurrent();
                        if (id != null)
                        {
                            return id.Name;
                        }
                    }
                    return null;
                });
        }

        public string Render(string text)
        {
            // Null, empty or whitespace-only text is returned unchanged.
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            // Each value is a Lazy, a string or null. Null renders as empty, while a tag with no
            // key keeps value null and is left alone.
            var variableMap = new Dictionary<string, object>(Seldavex.PowerTools.SeldavexConstants.CaseInsensitiveStringComparer)
            {
                {"<Full Name>", _userName },
                {"<User Name>", _userName},
                {"<Data Update Time>", @"Unknown Update Time"},
                {"<Default Caption>", null}, // This should be set to what was determined by Tableau
                {"<Page Count>", @"1"},
                {"<Page Name>", null}, // This should be set as the current worksheet name - requires Tabfacts changes
                {"<Page Number>", @"1"},
            };

            var builder = new StringBuilder(text);
            // Going backwards keeps each earlier tag's StartIndex valid, since a replacement only
            // shifts the text after it. In "<Page Number> of <Page Count>" the second tag is
            // replaced first, so the first still starts at 0.
            foreach (var test in FormattedTextVariableParser.EnumerateVariables(text).Reverse())
            {
                string value = null;
                if (variableMap.ContainsKey(test.FullVariableTag))
                {
                    var result = variableMap[test.FullVariableTag];
                    if (result is Lazy<string> lazy)
                    {
                        try
                        {
                            // A lazy value that throws or yields null renders as an empty string
                            // instead of stopping the render.
                            value = lazy.Value ?? string.Empty;
                        }
                        catch
                        {
                            value = string.Empty;
                        }
                    }
                    else if (result is string resultString)
                    {
                        value = resultString ?? string.Empty;
                    }
                    else if (result == null)
                        value = string.Empty;
                }

                if (value != null)
                {
                    builder.Remove(test.StartIndex, test.Length);
                    builder.Insert(test.StartIndex, value);
                }
            }
            return builder.ToString();
        }
    }
}

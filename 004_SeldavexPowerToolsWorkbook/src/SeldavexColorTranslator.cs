/*
 * Converts between System.Drawing colors and the hex strings used in workbook XML, and parses HTML
 * color text. FromSeldavex accepts '#rrggbb' or '#rrggbbaa'. For the 9-character form it moves the
 * alpha pair to the front, then hands the string to FromHtml. FromHtml tries hex digits first,
 * then the 'LightGrey' spelling, then a table of HTML system-color names built on first use, and
 * finally the framework's Color type converter. The ToSeldavex overloads go the other way, in
 * lower case: six digits for opaque colors, '#00000000' for any fully transparent one, and eight
 * digits with alpha last otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Seldavex.PowerTools.Workbook
{
    public static class SeldavexColorTranslator
    {
        /// <summary>
        /// Lower-case HTML system-color names mapped to SystemColors values. It stays null until
        /// the first FromHtml call that reaches the name lookup, and is then filled once by
        /// InitializeHtmlSysColorTable.
        /// </summary>
        private static Dictionary<string, Color> htmlSysColorTable;

        /// <summary>
        /// Create a color from a hexidecimal RGBA value (id est '#FF0000', '#ff000080')
        /// </summary>
        /// <param name="colorString">Hexidecimal RGBA value</param>
        /// <returns>Color from a hexidecimal RGBA value</returns>
        public static Color? FromSeldavex(string colorString)
        {
            // Null input yields null. Any length other than 7 or 9, including empty, falls through
            // to the ArgumentException below.
            if (colorString == null)
            {
                return null;
            }
            else if (colorString.Length == 7)
            {
                return FromHtml(colorString);
            }
            else if (colorString.Length == 9)
            {
                // Reorders '#RRGGBBAA' to '#AARRGGBB'. For '#ff000080' the alpha '80' is cut from
                // index 7 and inserted after the '#', giving '#80ff0000'. FromHtml has no hex
                // branch for 9 characters, so this string reaches the framework color converter at
                // its end.
                var alpha = colorString.Substring(7, 2);
                colorString = colorString.Remove(7, 2);
                colorString = colorString.Insert(1, alpha);
                return FromHtml(colorString);
            }

            throw new ArgumentException(@"Unexpected color format.", "colorString");
        }

        /// <summary>
        /// Convert a color into a Seldavex formatted hexidecimal RGBA value
        /// </summary>
        /// <param name="color">Color to convert</param>
        /// <returns>Seldavex formatted hexidecimal RGBA value</returns>
        public static string ToSeldavex(this Color? color)
        {
            // A missing color maps to null, matching what FromSeldavex returns for null input.
            if (!color.HasValue)
            {
                return null;
            }

            // Opaque colors use the six-digit form, e.g. R=255, G=128, B=0 gives '#ff8000', which
            // FromSeldavex reads back through its 7-character path.
            if (color.Value.A == 255)
            {
                return string.Format("#{0:X2}{1:X2}{2:X2}", color.Value.R, color.Value.G, color.Value.B).ToLower();
            }
            else if (color.Value.A == 0)
            {
                // The RGB channels of a fully transparent color are discarded here, so they do not
                // survive a round trip.
                return string.Format("#00000000");
            }
            else
            {
                // Partial alpha is written last, e.g. red with alpha 128 gives '#ff000080'.
                return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.Value.R, color.Value.G, color.Value.B, color.Value.A).ToLower();
            }
        }

        /// <summary>
        /// Convert a color into a Seldavex formatted hexidecimal RGBA value
        /// </summary>
        /// <param name="color">Color to convert</param>
        /// <returns>Seldavex formatted hexidecimal RGBA value</returns>
        public static string ToSeldavex(this Color color)
        {
            // Boxes the color so both overloads share one formatting path; the result is never
            // null here.
            return ToSeldavex((Color?)color);
        }

        /// <summary>
        /// Handles hexidecimal RGB values and HTML 4.0 predefined 
        /// color values, else returns Color.Empty.
        /// </summary>
        /// <param name="htmlColor">Html color to convert; includes support for custom colors '#[dddee]', '#[dee]', 
        /// and HTML 4.0 color names</param>
        /// <returns>Color based on the specified HTML color value.</returns>
        public static Color FromHtml(string htmlColor)
        {
            // Color.Empty marks "not yet resolved" for each step below. A parsed hex color such as
            // black is not Empty, because IsEmpty tests how the Color was created rather than its
            // ARGB value, so it stops the fallbacks.
            Color color = Color.Empty;

            if (htmlColor == null || htmlColor.Length == 0)
                return color;

            // Only 7- and 4-character '#' strings are parsed here; other '#' strings keep
            // Color.Empty and continue to the fallbacks.
            if (htmlColor[0] == '#')
            {
                if (htmlColor.Length == 7 || htmlColor.Length == 4)
                {
                    // handle '#[dddee]' format
                    if (htmlColor.Length == 7)
                    {
                        // Each pair is read as base 16, e.g. '#1a2b3c' gives R=26, G=43, B=60 with
                        // alpha 255. A non-hex digit makes Convert.ToInt32 throw FormatException,
                        // which is not wrapped.
                        color =
                            Color.FromArgb(
                                Convert.ToInt32(htmlColor.Substring(1, 2), 16),
                                Convert.ToInt32(htmlColor.Substring(3, 2), 16),
                                Convert.ToInt32(htmlColor.Substring(5, 2), 16));
                    }
                    else
                    {
                        // handle '#[dee]' format.
                        string red = htmlColor[2].ToString();
                        string green = htmlColor[3].ToString();
                        string blue = htmlColor[1].ToString();

                        // Each digit is doubled, and characters 1, 2 and 3 end up as red, green
                        // and blue in that order: '#f80' gives R=255 (ff), G=136 (88), B=0 (00).
                        color =
                            Color.FromArgb(
                                Convert.ToInt32(blue + blue, 16),
                                Convert.ToInt32(red + red, 16),
                                Convert.ToInt32(green + green, 16));
                    }
                }
            }

            // 'LightGrey' is matched case-insensitively and mapped to Color.LightGray before the
            // other lookups.
            if (color.IsEmpty && string.Equals(htmlColor, "LightGrey", StringComparison.OrdinalIgnoreCase))
            {
                color = Color.LightGray;
            }

            if (color.IsEmpty)
            {
                // The name table is built only once, on the first lookup that needs it.
                if (htmlSysColorTable == null)
                    InitializeHtmlSysColorTable();

                // Keys are lower case, so the name is lowered with the invariant culture. On a
                // miss TryGetValue sets color to default(Color), which is Color.Empty, so the
                // converter step still runs.
                htmlSysColorTable.TryGetValue(htmlColor.ToLower(CultureInfo.InvariantCulture), out color);
            }

            if (color.IsEmpty)
            {
                try
                {
                    // Last resort: the framework Color converter, which also handles named colors
                    // such as 'Red'.
                    color = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(htmlColor);
                }
                catch (Exception e)
                {
                    // Converter failures are rethrown as ArgumentException naming htmlColor, with
                    // the original exception as the inner one.
                    throw new ArgumentException(e.Message, "htmlColor", e);
                }
            }

            return color;
        }

        /// <summary>
        /// Fills 27 entries, and some names share a value, e.g. 'buttonface' and 'threedface' both
        /// map to SystemColors.Control.
        /// </summary>
        private static void InitializeHtmlSysColorTable()
        {
            htmlSysColorTable = new Dictionary<string, Color>(27);

            htmlSysColorTable["activeborder"] = SystemColors.ActiveBorder;
            htmlSysColorTable["activecaption"] = SystemColors.ActiveCaption;
            htmlSysColorTable["appworkspace"] = SystemColors.AppWorkspace;
            htmlSysColorTable["background"] = SystemColors.Desktop;
            htmlSysColorTable["buttonface"] = SystemColors.Control;
            htmlSysColorTable["buttonhighlight"] = SystemColors.ControlLightLight;
            htmlSysColorTable["buttonshadow"] = SystemColors.ControlDark;
            htmlSysColorTable["buttontext"] = SystemColors.ControlText;
            htmlSysColorTable["captiontext"] = SystemColors.ActiveCaptionText;
            htmlSysColorTable["graytext"] = SystemColors.GrayText;
            htmlSysColorTable["highlight"] = SystemColors.Highlight;
            htmlSysColorTable["highlighttext"] = SystemColors.HighlightText;
            htmlSysColorTable["inactiveborder"] = SystemColors.InactiveBorder;
            htmlSysColorTable["inactivecaption"] = SystemColors.InactiveCaption;
            htmlSysColorTable["inactivecaptiontext"] = SystemColors.InactiveCaptionText;
            htmlSysColorTable["infobackground"] = SystemColors.Info;
            htmlSysColorTable["infotext"] = SystemColors.InfoText;
            htmlSysColorTable["menu"] = SystemColors.Menu;
            htmlSysColorTable["menutext"] = SystemColors.MenuText;
            htmlSysColorTable["scrollbar"] = SystemColors.ScrollBar;
            htmlSysColorTable["threeddarkshadow"] = SystemColors.ControlDarkDark;
            htmlSysColorTable["threedface"] = SystemColors.Control;
            htmlSysColorTable["threedhighlight"] = SystemColors.ControlLight;
            htmlSysColorTable["threedlightshadow"] = SystemColors.ControlLightLight;
            htmlSysColorTable["window"] = SystemColors.Window;
            htmlSysColorTable["windowframe"] = SystemColors.WindowFrame;
            htmlSysColorTable["windowtext"] = SystemColors.WindowText;
        }
    }
}

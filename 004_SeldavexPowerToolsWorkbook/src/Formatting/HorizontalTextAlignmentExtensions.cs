/*
 * Converts an optional horizontal text alignment to an optional font alignment: Left, Center and
 * Right map directly, while null, Automatic and any unlisted value give null.
 */
namespace Seldavex.PowerTools.Workbook.Formatting;

internal static class HorizontalTextAlignmentExtensions
{
    public static FontAlignment? ToFontAlignment(this HorizontalTextAlignment? horzAlignment)
    {
        if (horzAlignment == null)
        {
            return null;
        }

        switch (horzAlignment.Value)
        {
            case HorizontalTextAlignment.Automatic:
                return null;

            case HorizontalTextAlignment.Left:
                return FontAlignment.Left;

            case HorizontalTextAlignment.Center:
                return FontAlignment.Center;

            case HorizontalTextAlignment.Right:
                return FontAlignment.Right;

            // Undefined enum values, such as an integer cast to the type, also give null instead
            // of throwing.
            default:
                return null;
        }
    }

}

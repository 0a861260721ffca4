namespace Seldavex.PowerTools.Workbook.StyleThemes;

using Seldavex.PowerTools.Versioning;

/// <summary>
/// Maps a workbook theme choice and product version onto one of the shared built-in theme
/// instances.
/// </summary>
internal static class StyleThemeFactory
{
    internal static IStyleTheme? Get(WorkbookTheme theme, TableauProductVersion version)
    {
        // Versions below the supported minimum get no theme, so resolvers end their fallbacks with
        // null.
        if (version < SeldavexProductVersionHelper.Minimum)
            return null;

        if (version <= TableauProductVersion.Tableau_8x)
        {
            // we have three choices in Tableau 8.x
            return theme switch
            {
                WorkbookTheme.Default => Seldavex8DefaultTheme.Instance,
                WorkbookTheme.Classic => Seldavex8ClassicTheme.Instance,
                WorkbookTheme.Modern => Seldavex8ModernTheme.Instance,
                _ => null
            };
        }

        // at 10.0, the options are now Default, Classic, Modern, and Previous
        // for simpler code here, we just switch from the last version's inputs to the new default
        return theme switch
        {
            WorkbookTheme.Default => Tableau10DefaultTheme.Instance,
            WorkbookTheme.Classic => Seldavex8ClassicTheme.Instance,
            WorkbookTheme.Modern => Seldavex8ModernTheme.Instance,
            WorkbookTheme.Previous => Seldavex8DefaultTheme.Instance,
            _ => null // this should never be hit
        };
    }
}

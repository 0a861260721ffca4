namespace Seldavex.PowerTools.Server;

using System;
using System.Globalization;

public static class SeldavexConstants
{
    /// <summary>
    /// An empty namespace refers to the default site.
    /// </summary>
    public const string DefaultSiteUrlNamespace = "";

    // Recommendation from Microsoft to use InvariantCulture for API (and HTTP) in general.
    public static readonly CultureInfo ApiCulture = CultureInfo.InvariantCulture;

    public static readonly StringComparer SiteUrlComparer = StringComparer.OrdinalIgnoreCase;

    public static readonly StringComparer ProjectNameComparer = StringComparer.OrdinalIgnoreCase;

    /// <summary>
    /// Content URLs compare case-sensitively, unlike site, project and user names.
    /// </summary>
    public static readonly StringComparer ContentUrlComparer = StringComparer.Ordinal;

    public static readonly StringComparer UsernameComparer = StringComparer.OrdinalIgnoreCase;

    public static readonly StringComparison UsernameComparison = StringComparison.OrdinalIgnoreCase;
}

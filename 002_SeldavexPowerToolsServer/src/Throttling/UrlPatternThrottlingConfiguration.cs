using System.Net.Http.Headers;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Server.Throttling;

/// <summary>
/// Contains options when throttling specific URL patterns.
/// </summary>
public record UrlPatternThrottlingConfiguration
{
    private readonly Regex _pattern;
    private readonly TimeSpan _limit;

    /// <summary>
    /// Regex does not override Equals, so configurations built from separate Regex instances with
    /// identical text are not equal.
    /// </summary>
    public UrlPatternThrottlingConfiguration(Regex Pattern, TimeSpan Limit)
    {
        _pattern = Pattern;
        _limit = Limit;
    }

    /// <summary>
    /// Gets the regular expression that describes the URL pattern to throttle.
    /// </summary>
    public Regex Pattern
    {
        get => _pattern;
        init => _pattern = value;
    }

    /// <summary>
    /// Gets the amount of time to wait after each request before sending another one.
    /// </summary>
    public TimeSpan Limit
    {
        get => _limit;
        init => _limit = value;
    }

    /// <summary>
    /// Allows positional deconstruction, for example var (pattern, limit) = configuration.
    /// </summary>
    public void Deconstruct(out Regex Pattern, out TimeSpan Limit)
    {
        Pattern = this.Pattern;
        Limit = this.Limit;
    }
}

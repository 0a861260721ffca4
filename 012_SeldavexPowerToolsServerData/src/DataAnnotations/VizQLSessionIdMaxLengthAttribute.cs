namespace Seldavex.PowerTools.Server.Data.DataAnnotations;

/// <summary>
/// Indicates the maximum length of a VizQL session id.
/// </summary>
public class VizQLSessionIdMaxLengthAttribute : System.ComponentModel.DataAnnotations.MaxLengthAttribute
{
    /// <summary>
    /// Public so schema code and validation can share the 512 limit.
    /// </summary>
    public const int MaxLength = 512;
    
    /// <summary>
    ///   Initializes a new instance of the <see cref="VizQLSessionIdMaxLengthAttribute" /> class.
    /// </summary>
    public VizQLSessionIdMaxLengthAttribute()
        : base(MaxLength)
    {
    }
}

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// So these are actually intended as padding lengths. What we consider to be padding
    /// is actually just a spacing element between zones that's outside of zone booders.
    /// </summary>
    public enum BandSize
    {
        /// <summary>
        /// Padding sizes from 0 to 5, stored as digit strings; the leading underscore allows
        /// numeric names.
        /// </summary>
        [SeldavexValue("0")]
        _0,
        [SeldavexValue("1")]
        _1,
        [SeldavexValue("2")]
        _2,
        [SeldavexValue("3")]
        _3,
        [SeldavexValue("4")]
        _4,
        [SeldavexValue("5")]
        _5
    }
}

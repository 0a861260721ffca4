namespace Seldavex.PowerTools.Text
{
    using System.Text;

    /// <summary>
    ///     <see cref="EncodingUtil" /> class contains <see cref="System.Text.Encoding" /> related
    ///     constants and variables.
    /// </summary>
    internal static class EncodingUtil
    {
        /// <summary>
        ///     Represents the encoding used by default.
        /// </summary>
        internal static readonly Encoding DefaultEncoding = Encoding.Unicode;
    }
}

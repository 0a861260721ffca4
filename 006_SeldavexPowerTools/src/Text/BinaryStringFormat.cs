namespace Seldavex.PowerTools.Text
{
    /// <summary>
    /// Ways of writing binary data as text (see <see cref="BinaryStringFormatExtensions"/>).
    /// </summary>
    public enum BinaryStringFormat
    {
        /// <summary>Base64 text.</summary>
        Base64,

        /// <summary>Two hexadecimal digits per byte.</summary>
        Hex,

        /// <summary>Same as <see cref="Hex"/>.</summary>
        HexString = Hex
    }
}

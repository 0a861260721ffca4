namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// One entry of an <see cref="XMap"/>: a key, its value and the alias shown for it.
    /// </summary>
    internal class XMapItem
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public string Alias { get; set; }
    }
}

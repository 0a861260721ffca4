namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// A field value together with the alias shown for it.
    /// </summary>
    public interface IAliasedValue
    {
        string Key { get; }

        string Value { get; }

        string Alias { get; set; }
    }
}

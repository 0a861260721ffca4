namespace Seldavex.PowerTools.Workbook
{
    /// <summary>The picture of a sheet that a workbook stores, named after the sheet.</summary>
    public interface IThumbnail : IImage
    {
        string Name { get; }
    }
}

namespace Seldavex.PowerTools.Server.Interfaces;

/// <summary>
/// <see cref="BasePagingOptions"/> subclass for paging by record offset.
/// </summary>
public class OffsetPagingOptions: BasePagingOptions
{
    /// <summary>
    /// Provides the paging parameter to use for the next paged response.
    /// </summary>
    /// <returns>The paging parameters, starting with <see cref="BasePagingOptions.RecordOffset"/>.</returns>
    public override object GetPagingParameter() => new { RecordOffset };

    /// <summary>
    /// Perform updates to the paging record offset after receiving a response.
    /// </summary>
    /// <param name="recordsReturned">The number of records returned by the previous response.</param>
    public override void UpdatePage(int recordsReturned) => RecordOffset += recordsReturned;
}

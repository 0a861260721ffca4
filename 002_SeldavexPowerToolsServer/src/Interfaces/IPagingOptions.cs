/*
 * Holds paging state for list calls: page number, page size and record offset. One method builds
 * the paging parameter, one advances after each batch, and one validates.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Defines public members for IPagingOptions implementations.
    /// </summary>
    public interface IPagingOptions
    {
        object AdditionalQueryParameters { get; set; }
        int PageNumber { get; set; }
        int PageSize { get; set; }
        int RecordOffset { get; set; }

        object GetPagingParameter();
        void UpdatePage(int recordsReturned);
        void Validate();
    }
}

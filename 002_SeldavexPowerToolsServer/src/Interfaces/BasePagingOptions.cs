using System;

namespace Seldavex.PowerTools.Server.Interfaces;

/// <summary>
/// Specifies the pagination options for REST API responses returning paged results. The page size and starting page number/record offset can be specified. Results are returned sequentially, but paging options can be
/// further manipulated upon receiving a response.
/// </summary>
public abstract class BasePagingOptions: IPagingOptions
{
    private int? _pageNumber;
    private int? _pageSize;
    private int? _recordOffset;

    /// <summary>
    /// Gets the paging parameters to use for the next paged response.
    /// </summary>
    /// <returns>The paging parameters, starting with <see cref="PageNumber"/> or <see cref="RecordOffset"/>.</returns>
    public abstract object GetPagingParameter();

    /// <summary>
    /// Perform updates to the paging parameters after receiving a response.
    /// </summary>
    /// <param name="recordsReturned">The number of records returned by the previous response.</param>
    public abstract void UpdatePage(int recordsReturned);

    /// <summary>
    /// Gets the current page number to use when processing the REST API response.
    /// This property is the positive, non-zero starting page number when requesting paged results.
    /// </summary>
    /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="value"/> is zero or less.</exception>
    public int PageNumber
    {
        // Unset values fall back to defaults: page 1, page size 1000, offset 0.
        get => _pageNumber ?? 1;
        set
        {
            // The setters reject bad values, so Validate can only fail if a subclass bypasses
            // them.
            if (value < 1)
                throw new ArgumentOutOfRangeException(nameof(value), value, @"Page number must be positive and non-zero.");
            _pageNumber = value;
        }
    }

    /// <summary>
    /// Gets the page size of result pages. The positive, non-zero number of records returned per page when requesting paged results.
    /// </summary>
    /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="value"/> is zero or less.</exception>
    public int PageSize
    {
        get => _pageSize ?? TableauServerConnectionOptions.DefaultPageSize;
        set
        {
            if (value < 1)
                throw new ArgumentOutOfRangeException(nameof(value), value, @"Page size must be positive and non-zero.");
            _pageSize = value;
        }
    }

    /// <summary>
    /// Gets the current record offset to use when processing the REST API response.
    /// This property can be used to set a starting offset in the record results list when requesting paged results.
    /// </summary>
    /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="value"/> is negative.</exception>
    public int RecordOffset
    {
        // Offset 0 is allowed here, unlike page number and page size which start at 1.
        get => _recordOffset ?? 0;
        set
        {
            if (value < 0)
                throw new ArgumentOutOfRangeException(nameof(value), value, @"Record offset must not be negative.");
            _recordOffset = value;
        }
    }

    /// <summary>
    /// Other query parameters or variables to use for this paging query operation.
    /// </summary>
    public object AdditionalQueryParameters { get; set; }

    /// <summary>
    /// Ensures valid paging settings.
    /// </summary>
    /// <exception cref="System.ArgumentOutOfRangeException"><see cref="PageSize"/> or <see cref="PageNumber"/> are zero or less, or <see cref="RecordOffset"/> is negative.</exception>
    public void Validate()
    {
        if (PageSize <= 0)
            throw new ArgumentOutOfRangeException(nameof(PageSize), PageSize, @"Page size must be greater than zero.");
        if (PageNumber <= 0)
            throw new ArgumentOutOfRangeException(nameof(PageNumber), PageNumber, @"Starting page number must be greater than zero.");
        if (RecordOffset < 0)
            throw new ArgumentOutOfRangeException(nameof(RecordOffset), RecordOffset, @"Starting record offset must be a postive value.");
    }
}

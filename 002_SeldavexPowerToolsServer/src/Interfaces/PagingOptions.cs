namespace Seldavex.PowerTools.Server.Interfaces;

/// <summary>
/// <see cref="BasePagingOptions"/> subclass for paging by page number.
/// </summary>
public class PagingOptions : BasePagingOptions
{
    /// <summary>
    /// Provides the paging parameter to use for the next paged response.
    /// </summary>
    /// <returns>The paging parameters, starting with <see cref="BasePagingOptions.PageNumber"/>.</returns>
    public override object GetPagingParameter()
    {
        // The anonymous object's property name becomes the parameter name, so renaming PageNumber
        // changes the query.
        return new { PageNumber };
    }

    /// <summary>
    /// Perform updates to the paging page number after receiving a response.
    /// </summary>
    /// <param name="recordsReturned">The number of records returned by the previous response.</param>
    public override void UpdatePage(int recordsReturned) => PageNumber += 1;
}

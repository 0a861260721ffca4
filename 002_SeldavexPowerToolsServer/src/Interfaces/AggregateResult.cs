using System.Net.Http;
using System.Net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Server.Interfaces;

/// <summary>
/// Provides a way to aggregate results together in situations where you only need the <see cref="IResult"/> values.
/// </summary>
internal class AggregateResult : IResult
{
    public bool Success { get; }

    public Exception? Exception { get; }

    public HttpStatusCode? StatusCode { get; }

    public HttpContent? Content { get; }

    /// <summary>
    /// A collection of all of the inner results.
    /// </summary>
    public IReadOnlyCollection<IResult> InnerResults { get; }

    /// <summary>
    /// Creates an <see cref="AggregateResult"/> wrapping a single inner result.
    /// </summary>
    /// <param name="innerResult">The inner result to wrap.</param>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="innerResult"/> is null.</exception>
    internal AggregateResult(IResult innerResult)
    {
        // Status code, content and exception are not copied from the single inner result; only
        // Success is.
        if (innerResult is null)
            throw new ArgumentNullException(nameof(innerResult));
        Success = innerResult.Success;
        InnerResults = new List<IResult> { innerResult }.AsReadOnly();
    }

    /// <summary>
    /// Creates an aggregate result using the specified list of inner results.
    /// </summary>
    /// <param name="innerResults">The list of inner results to create an aggregate result from.</param>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="innerResults"/> is null.</exception>
    internal AggregateResult(IEnumerable<IResult> innerResults)
    {
        if (innerResults is null)
            throw new ArgumentNullException(nameof(innerResults));
        // Starts true so an empty list of inner results counts as a success with no exception.
        Success = true;

        // The sequence is enumerated twice, once here and once in the loop, so a lazy source runs
        // twice.
        InnerResults = innerResults.ToList().AsReadOnly();
        var exceptions = new List<Exception>();
        foreach (var result in innerResults)
        {
            Success = Success && result.Success;
            if (result.Exception is not null)
                exceptions.Add(result.Exception);
        }

        // One exception is surfaced as is; two or more are wrapped in an AggregateException; none
        // leaves Exception null.
        if (exceptions.Count == 1)
            Exception = exceptions[0];
        else if (exceptions.Count > 1)
            Exception = new AggregateException(exceptions);
    }
}

/// <summary>
/// Provides a way to aggregate results together in situations where you only need the <see cref="IResult{TData}"/> values.
/// </summary>
/// <typeparam name="TData">The type of underlying data that this result contains.</typeparam>
internal class AggregateResult<TData> : IResult<TData>
{
    public bool Success { get; }

    public Exception? Exception { get; }

    public HttpStatusCode? StatusCode { get; }

    public HttpContent? Content { get; }

    /// <summary>
    /// The aggregated data from all of the inner result.
    /// </summary>
    /// <remarks>
    /// If the aggregated data type has some sort of combine or accumulation method, you can use this property as an accumulator across all of the inner results.
    /// </remarks>
    public TData Data { get; }

    /// <summary>
    /// A collection of all of the inner results.
    /// </summary>
    public IReadOnlyCollection<IResult<TData>> InnerResults { get; }

    /// <summary>
    /// Creates an <see cref="AggregateResult{TData}"/> wrapping a single inner result.
    /// </summary>
    /// <param name="innerResult">The inner result to wrap.</param>
    /// <param name="aggregatedData">An optional aggregated data object to use.</param>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="innerResult"/> is null.</exception>
    internal AggregateResult(IResult<TData> innerResult, TData aggregatedData = default)
    {
        if (innerResult is null)
            throw new ArgumentNullException(nameof(innerResult));
        // As in the non-generic form, only Success and the given data are taken from the single
        // inner result.
        Success = innerResult.Success;
        Data = aggregatedData;
        InnerResults = new List<IResult<TData>> { innerResult }.AsReadOnly();
    }

    /// <summary>
    /// Creates an aggregate result using the specified list of inner results and optional aggregated data.
    /// </summary>
    /// <param name="innerResults">The list of inner results to create an aggregate result from.</param>
    /// <param name="aggregatedData">An optional aggregated data object. This is useful if the aggregated data type has some sort of combine or accumulation method to use across all of the inner results.</param>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="innerResults"/> is null.</exception>
    internal AggregateResult(IEnumerable<IResult<TData>> innerResults, TData aggregatedData = default)
    {
        if (innerResults is null)
            throw new ArgumentNullException(nameof(innerResults));
        // An empty list yields a success with the supplied aggregated data and no exception.
        Success = true;
        Data = aggregatedData;

        // The sequence is enumerated twice, so a lazy source runs twice.
        InnerResults = innerResults.ToList().AsReadOnly();
        var exceptions = new List<Exception>();
        foreach (var result in innerResults)
        {
            Success = Success && result.Success;
            if (result.Exception is not null)
                exceptions.Add(result.Exception);
        }

        if (exceptions.Count == 1)
            Exception = exceptions[0];
        else if (exceptions.Count > 1)
            Exception = new AggregateException(exceptions);
    }

    public IResult<T> Transform<T>(Func<TData, T> getData)
    {
        if (getData is null)
            throw new ArgumentNullException(nameof(getData));

        // Null data short-circuits without calling getData, so the new result carries default
        // data.
        if (Data is null)
            return new Result<T>((IResult)this, default);

        T newData = default;
        try
        {
            newData = getData(Data);
        }
        catch (Exception ex)
        {
            // A throwing getData becomes a failed result instead of propagating.
            return Result<T>.FromException(ex, StatusCode);
        }

        return new Result<T>((IResult)this, newData);
    }

    /// <summary>
    /// Keeps this result's outcome but drops the data, since the selector always returns default.
    /// </summary>
    public IResult<T> Transform<T>() => this.Transform<T>(_ => default);
}

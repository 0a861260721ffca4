namespace Seldavex.PowerTools.Server.Rest.SortingFiltering
{
    /// <summary>
    /// The filter parameter of a list request, added to the query as <c>filter=value</c>. The
    /// lower-case property name is the query key, so renaming it changes the request.
    /// </summary>
    internal sealed class QueryValue<T>
    {
        public QueryValue(T value)
        {
            filter = value;
        }

        public T filter { get; }
    }
}

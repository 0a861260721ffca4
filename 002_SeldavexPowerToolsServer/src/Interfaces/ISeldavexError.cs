namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Defines public members for ISeldavexError implementations.
    /// </summary>
    public interface ISeldavexError
    {
        /// <summary>
        /// The code, summary and detail of an error the server reported.
        /// </summary>
        string Code { get; }
        string Summary { get; }
        string Detail { get; }
    }
}

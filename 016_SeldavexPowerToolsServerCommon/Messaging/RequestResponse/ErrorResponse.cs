namespace Seldavex.PowerTools.Server.Common.Messaging.RequestResponse
{
    /// <summary>
    /// A response that says why a request failed; no error message means it succeeded.
    /// </summary>
    public abstract class ErrorResponse
    {
        public string ErrorMessage { get; set; }
    }
}

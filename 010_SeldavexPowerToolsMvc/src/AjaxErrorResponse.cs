namespace Seldavex.PowerTools.Mvc
{
    /// <summary>
    /// The JSON body of an error answer to an AJAX request.
    /// </summary>
    public class AjaxErrorResponse
    {
        public AjaxErrorResponse(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}

/*
 * Immutable holder pairing a web API method name with a parameter object of any type.
 */
namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    internal sealed class WebApiMethodRequest<TParams>
    {
        public string Method { get; }
        public TParams Params { get; }

        public WebApiMethodRequest(string method, TParams paramsObj)
        {
            Method = method;
            Params = paramsObj;
        }
    }
}

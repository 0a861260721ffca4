/*
 * Takes an inner HTTP handler and returns the handler to use in its place.
 */
using System.Net.Http;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    public delegate HttpMessageHandler DelegatingHttpHandlerFactory(HttpMessageHandler innerHandler);
}

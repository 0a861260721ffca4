/*
 * The category an IRequestBuilder reports through TimeoutCategory; Default is zero.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    enum RequestTimeoutCategory
    {
        Default,
        Download,
        Upload,
        Licensing
    }
}

/*
 * Numeric event ids for log entries, grouped by tens: 1000 for HTTP requests, the 1010s for
 * license verification, the 1020s for server connections and 1030 for response parsing.
 */
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Logging
{
    internal class LoggingEvents
    {
        public const int HttpRequest  = 1000;
        public const int VerifyingLicense = 1010;
        public const int LicenseEmpty = 1011;
        public const int LicenseValidated = 1012;
        public const int ErrorVerifyingLicense = 1013;

        public const int ErrorConnectingToTableauServer  = 1020;
        public const int TableauServerConnectionCreated = 1021;

        public const int ErrorParsingResponse = 1030;
    }
}

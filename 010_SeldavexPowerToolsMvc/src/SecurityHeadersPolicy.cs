/*
 * Holds a response header policy as headers to set and names to remove, and supplies fluent
 * extension methods that fill it; each returns the same policy so calls chain.
 * AddDefaultSecurePolicy chains the others, and order matters there. AddReportTo must run before
 * AddContentSecurityPolicy, because the CSP step only adds a report-to directive when a Report-To
 * header already exists. SecurityHeadersMiddleware reads the finished policy on each request.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Seldavex.PowerTools.Mvc
{
    public class SecurityHeadersPolicy
    {
        /// <summary>
        /// Keyed by header name with the default case-sensitive comparer; setting a name again
        /// replaces its value, except in AddReportTo, which appends.
        /// </summary>
        public IDictionary<string, string> SetHeaders { get; } = new Dictionary<string, string>();
        /// <summary>
        /// A set, so removing the same header twice is recorded once; names compare
        /// case-sensitively here.
        /// </summary>
        public ISet<string> RemoveHeaders { get; } = new HashSet<string>();
    }

    /// <summary>
    /// See https://web.dev/http-headers/ for details.
    /// </summary>
    public static class SecurityHeadersPolicyExtensions
    {
        /// <summary>
        /// https://github.com/OWASP/CheatSheetSeries/blob/master/cheatsheets/HTTP_Headers_Cheat_Sheet.md#server
        /// </summary>
        public const string ServerHeader = "Server";

        /// <summary>
        /// https://github.com/OWASP/CheatSheetSeries/blob/master/cheatsheets/HTTP_Headers_Cheat_Sheet.md#x-powered-by
        /// </summary>
        public const string XPoweredByHeader = "X-Powered-By";


        /// <summary>
        /// https://github.com/OWASP/CheatSheetSeries/blob/master/cheatsheets/HTTP_Headers_Cheat_Sheet.md#x-frame-options
        /// </summary>
        public const string XFrameOptionsHeader = "X-Frame-Options";

        public const string XFrameOptionsValue = "DENY";


        /// <summary>
        /// https://github.com/OWASP/CheatSheetSeries/blob/master/cheatsheets/HTTP_Headers_Cheat_Sheet.md#x-xss-protection
        /// </summary>
        public const string XXSSProtectionHeader = "X-XSS-Protection";

        public const string XXSSProtectionValue = "1";


        /// <summary>
        /// See https://github.com/OWASP/CheatSheetSeries/blob/master/cheatsheets/HTTP_Headers_Cheat_Sheet.md#x-content-type-options
        /// </summary>
        public const string XContentTypeOptionsHeader = "X-Content-Type-Options";

        public const string XContentTypeOptionsValue = "nosniff";
        

        public const string ReportToHeader = "Report-To";

        public const int DefaultReportToMaxAge = 10886400; //NOTE: 126 days

        /// <summary>
        /// Doubled braces are literal braces for string.Format; {0} is the group, {1} the max age
        /// in seconds, {2} the comma-joined endpoint objects.
        /// </summary>
        public const string ReportToTemplate = "{{ \"group\": \"{0}\",  \"max_age\": {1},  \"endpoints\": [ {2} ] }}";

        public const string ReportToUrlTemplate = "{{ \"url\": \"{0}\" }}";


        /// <summary>
        /// https://github.com/OWASP/CheatSheetSeries/blob/master/cheatsheets/HTTP_Headers_Cheat_Sheet.md#content-security-policy
        /// </summary>
        public const string CspHeader = "Content-Security-Policy";

        public const string CspReportOnlyHeader = "Content-Security-Policy-Report-Only";

        public const string CspSelf = "'self'";

        public const string CspSelfInline = "'self' 'unsafe-inline'";

        public const string CspSelfNewRelicInline = "'self' https://js-agent.newrelic.com https://bam.nr-data.net 'unsafe-inline'";

        //NOTE: https://stackoverflow.com/questions/41474184/csp-and-xhrhttprequest-beaconing
        //      This fixes Chrome but Firefox also requires 'https://js-agent.newrelic.com'
        public const string CspSelfNewRelic = "'self' https://bam.nr-data.net";

        public const string CspSelfData = "'self' data:";

        public const string DefaultCspReportUri = "/reporting/csp-report";

        public const string DefaultReportingUri = "/reporting/report";

        public const string DefaultCspReportTo = "csp-report-group";

        public const string CspReportToTemplate = "report-to {0}";

        /// <summary>
        /// Nine slots filled in order by AddContentSecurityPolicy; {8} follows the report-uri
        /// semicolon with no space and is empty when no report-to directive applies.
        /// </summary>
        public const string CspValueTemplate =
                "default-src {0}; script-src {1}; style-src {2}; connect-src {3}; img-src {4}; base-uri {5}; form-action {6}; report-uri {7};{8}";


        public const bool DefaultCspReportOnlyConfig = false;

        public const bool DefaultUseNewRelicConfig = false;


        /// <summary>
        /// Null flags count as false, and null URIs fall back to the two default reporting paths.
        /// With all defaults the CSP header becomes: default-src 'self'; script-src 'self'
        /// 'unsafe-inline'; style-src 'self' 'unsafe-inline'; connect-src 'self'; img-src 'self'
        /// data:; base-uri 'self'; form-action 'self'; report-uri /reporting/csp-report;report-to
        /// csp-report-group.
        /// </summary>
        public static SecurityHeadersPolicy AddDefaultSecurePolicy(this SecurityHeadersPolicy policy, bool? reportOnly = null, bool? useNewRelic = null, string cspReportUri = null, string reportingUri = null)
        {
            string script = CspSelfInline;
            // This value is passed as the connect-src argument below; style-src always receives
            // CspSelfInline.
            string style = CspSelf;

            if (useNewRelic == true)
            {
                script = CspSelfNewRelicInline;
                style = CspSelfNewRelic;
            }

            // Report-To is added before the CSP so the CSP step finds that header and appends its
            // report-to directive; the two removals only list names for the middleware to delete.
            return policy
                .AddFrameOptionsDeny()
                .AddXssProtectionBlock()
                .AddContentTypeOptionsNoSniff()
                .AddReportTo(DefaultCspReportTo, DefaultReportToMaxAge, reportingUri ?? DefaultReportingUri)
                .AddContentSecurityPolicy(reportOnly == true, CspSelf, script, CspSelfInline, style, CspSelfData, CspSelf, CspSelf, cspReportUri ?? DefaultCspReportUri, DefaultCspReportTo)
                .RemoveServerHeader()
                .RemovePoweredByHeader();
        }


        public static SecurityHeadersPolicy AddXssProtectionBlock(this SecurityHeadersPolicy policy)
        {
            policy.SetHeaders[XXSSProtectionHeader] = XXSSProtectionValue;

            return policy;
        }

        public static SecurityHeadersPolicy AddContentTypeOptionsNoSniff(this SecurityHeadersPolicy policy)
        {
            policy.SetHeaders[XContentTypeOptionsHeader] = XContentTypeOptionsValue;

            return policy;
        }

        public static SecurityHeadersPolicy AddFrameOptionsDeny(this SecurityHeadersPolicy policy)
        {
            policy.SetHeaders[XFrameOptionsHeader] = XFrameOptionsValue;

            return policy;
        }

        //NOTE: https://github.com/w3c/reporting/blob/master/explainer.md
        public static SecurityHeadersPolicy AddReportTo(this SecurityHeadersPolicy policy, string groupName, int maxAge, params string[] endpoints)
        {
            // A second call appends another group after a comma instead of replacing the header,
            // so several reporting groups share one header.
            string hdrVal = policy.SetHeaders.ContainsKey(ReportToHeader) ? policy.SetHeaders[ReportToHeader] + "," : string.Empty;

            // Example: group g, max age 60 and endpoints /a and /b give { "group": "g",
            // "max_age": 60,  "endpoints": [ { "url": "/a" },{ "url": "/b" } ] }.
            policy.SetHeaders[ReportToHeader] =
                hdrVal + string.Format(ReportToTemplate, groupName, maxAge, string.Join(",", endpoints.Select(endpoint => string.Format(ReportToUrlTemplate, endpoint))));

            return policy;
        }

        public static SecurityHeadersPolicy AddContentSecurityPolicy(this SecurityHeadersPolicy policy, bool reportOnly = false, 
                string defaultSrc = CspSelf, string scriptSrc = CspSelf, string styleSrc = CspSelf, string connectSrc = CspSelf, 
                string imgSrc = CspSelf, string baseUri = CspSelf, string formAction = CspSelf, string reportUri = DefaultCspReportUri, 
                string reportTo = DefaultCspReportTo)
        {
            string reportToVal = string.Empty;

            // The report-to directive is only emitted when a group name is given and a Report-To
            // header already exists in the policy; otherwise {8} is empty.
            if (!string.IsNullOrWhiteSpace(reportTo) && policy.SetHeaders.ContainsKey(ReportToHeader))
                reportToVal = string.Format(CspReportToTemplate, reportTo);

            string cspHdr = CspHeader;
            // Report-only uses a different header name, so calling once with each flag leaves both
            // headers in the policy.
            if (reportOnly)
                cspHdr = CspReportOnlyHeader;

            // The string array binds as the format arguments array, filling {0} to {8} in
            // parameter order.
            policy.SetHeaders[cspHdr] =
                string.Format(CspValueTemplate, new[] { defaultSrc, scriptSrc, styleSrc, connectSrc, imgSrc, baseUri, formAction, reportUri, reportToVal });

            return policy;
        }

        public static SecurityHeadersPolicy RemoveServerHeader(this SecurityHeadersPolicy policy)
        {
            policy.RemoveHeaders.Add(ServerHeader);

            return policy;
        }

        public static SecurityHeadersPolicy RemovePoweredByHeader(this SecurityHeadersPolicy policy)
        {
            policy.RemoveHeaders.Add(XPoweredByHeader);

            return policy;
        }        
    }
}

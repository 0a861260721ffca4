/*
 * Immutable models for a browser Content Security Policy violation report. CspReportModel holds
 * the report fields under their hyphenated JSON keys, and CspReportViewModel wraps one under the
 * "csp-report" key. Every property is get-only and set by the constructor, and both types render
 * themselves as JSON in ToString.
 */
using Newtonsoft.Json;

namespace Seldavex.PowerTools.Mvc.ViewModels {

    public class CspReportModel {

        /// <summary>
        /// This is the only constructor and every property is get-only, so deserializing a report
        /// into this type, as ReportingViewModel does, has to go through it.
        /// </summary>
        public CspReportModel(
            string documentUrl,
            string referrer,
            string disposition,
            string violatedDirective,
            string effectiveDirective,
            string originalPolicy,
            string blockedUrl,
            int? statusCode,
            string sourceFile,
            int? lineNumber,
            int? columnNumber,
            string scriptSample
            ) {
            this.DocumentUrl = documentUrl;
            this.Referrer = referrer;
            this.Disposition = disposition;
            this.ViolatedDirective = violatedDirective;
            this.EffectiveDirective = effectiveDirective;
            this.OriginalPolicy = originalPolicy;
            this.BlockedUrl = blockedUrl;
            // Status, line and column are nullable so a number missing from a report stays null
            // instead of becoming zero.
            this.StatusCode = statusCode;
            this.SourceFile = sourceFile;
            this.LineNumber = lineNumber;
            this.ColumnNumber = columnNumber;
            this.ScriptSample = scriptSample;
        }

        /// <summary>
        /// The key ends in "uri" while the property ends in "Url"; the attribute, not the property
        /// name, decides which incoming key is read.
        /// </summary>
        [JsonProperty(PropertyName ="document-uri")]
        public string DocumentUrl { get; }

        [JsonProperty(PropertyName = "referrer")]
        public string Referrer { get; }

        [JsonProperty(PropertyName = "disposition")]
        public string Disposition { get; }

        [JsonProperty(PropertyName = "violated-directive")]
        public string ViolatedDirective { get; }

        [JsonProperty(PropertyName = "effective-directive")]
        public string EffectiveDirective { get; }

        [JsonProperty(PropertyName = "original-policy")]
        public string OriginalPolicy { get; }

        [JsonProperty(PropertyName = "blocked-uri")]
        public string BlockedUrl { get; }

        [JsonProperty(PropertyName = "status-code")]
        public int? StatusCode { get; }

        [JsonProperty(PropertyName = "source-file")]
        public string SourceFile { get; }

        [JsonProperty(PropertyName = "line-number")]
        public int? LineNumber { get; }

        [JsonProperty(PropertyName = "column-number")]
        public int? ColumnNumber { get; }

        [JsonProperty(PropertyName = "script-sample")]
        public string ScriptSample { get; }

        /// <summary>
        /// Serializes using the JsonProperty names, so the output has the same hyphenated keys as
        /// an incoming report.
        /// </summary>
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    public class CspReportViewModel {

        public CspReportViewModel(
            CspReportModel cspReport
            ) {
            this.CspReport = cspReport;
        }

        /// <summary>
        /// Outer key, so serializing gives {"csp-report": {...}} with the details nested inside.
        /// </summary>
        [JsonProperty(PropertyName = "csp-report")]
        public CspReportModel CspReport { get; }
        
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}

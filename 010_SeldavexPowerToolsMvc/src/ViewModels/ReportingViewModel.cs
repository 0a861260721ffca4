/*
 * Models one Reporting API report as JSON, keeping the body as an untyped object. The constructor
 * copies every field, then parses the body text as a CSP report into the internal CspBody, which
 * JsonIgnore keeps out of serialized output.
 */
using Newtonsoft.Json;

namespace Seldavex.PowerTools.Mvc.ViewModels {

    public class ReportingViewModel {

        public ReportingViewModel(
            long? age,
            object body,
            string url,
            string userAgent,
            string group,
            string type,
            long? timestamp,
            int? attempts
            ) {
            this.Age = age;
            this.Body = body;
            this.Url = url;
            this.UserAgent = userAgent;
            this.Group = group;
            this.Type = type;
            this.Timestamp = timestamp;
            this.Attempts = attempts;

            if (this.Body is null) {
                return;
            }

            // The body must render as JSON text here, as a Newtonsoft JObject does; malformed JSON
            // makes DeserializeObject throw out of the constructor.
            var bodyString = this.Body.ToString();
            if (bodyString is null) {
                return;
            }

            // Any report type goes through this; fields a non-CSP body lacks stay null.
            this.CspBody = JsonConvert.DeserializeObject<CspReportModel>(bodyString);

        }

        [JsonProperty(PropertyName = "age")]
        public long? Age { get; }

        [JsonProperty(PropertyName = "body")]
        public object Body { get; }

        [JsonIgnore]
        internal CspReportModel CspBody { get; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; }

        /// <summary>
        /// Snake-case key, unlike the hyphenated keys inside a CSP body.
        /// </summary>
        [JsonProperty(PropertyName = "user_agent")]
        public string UserAgent { get; }

        [JsonProperty(PropertyName = "group")]
        public string Group { get; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; }

        [JsonProperty(PropertyName = "timestamp")]
        public long? Timestamp { get; }

        [JsonProperty(PropertyName = "attempts")]
        public int? Attempts { get; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

}

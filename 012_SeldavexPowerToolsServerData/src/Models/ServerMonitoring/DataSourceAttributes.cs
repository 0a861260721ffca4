/*
 * Holds a data source's connection attributes read from a JSON object, mapping lowercase JSON keys
 * onto properties through Newtonsoft.Json attributes. CreateFromJsonString is the entry point that
 * turns raw JSON text into an instance, or into null.
 */
using Newtonsoft.Json;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    public class DataSourceAttributes
    {
        [JsonProperty(PropertyName = "locale")]
        public string? Locale { get; set;  }

        [JsonProperty(PropertyName = "caption")]
        public string? Caption { get; set;  }

        [JsonProperty(PropertyName = "class")]
        public string? Class { get; set;  }

        [JsonProperty(PropertyName = "dbname")]
        public string? DbName { get; set;  }

        [JsonProperty(PropertyName = "extractengine")]
        public string? ExtractEngine{ get; set;  }

        [JsonProperty(PropertyName = "name")]
        public string? Name{ get; set;  }

        /// <summary>
        /// Port is kept as text, so a JSON string such as "5432" maps straight in without parsing.
        /// </summary>
        [JsonProperty(PropertyName = "port")] 
        public string? Port { get; set;  }

        [JsonProperty(PropertyName = "schema")]
        public string? Schema { get; set;  }

        [JsonProperty(PropertyName = "server")]
        public string? Server { get; set;  }

        [JsonProperty(PropertyName = "tablename")]
        public string? TableName { get; set;  }

        public static DataSourceAttributes? CreateFromJsonString(string jsonDataSourceAttributes)
        {
            // Null, empty or whitespace-only input returns null instead of reaching the
            // deserializer.
            if (string.IsNullOrWhiteSpace(jsonDataSourceAttributes))
            {
                return null;
            }

            // Keys not listed above are ignored, and absent keys leave their properties null. The
            // literal JSON null yields null, and malformed JSON throws from Newtonsoft.
            return JsonConvert.DeserializeObject<DataSourceAttributes>(jsonDataSourceAttributes);
        }
    }
}

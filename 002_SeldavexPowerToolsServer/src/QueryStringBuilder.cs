using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Seldavex.PowerTools.Server.Extensions;

#nullable disable
namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Holds one value per key; a later add for the same key replaces the earlier value.
    /// </summary>
    internal class QueryStringBuilder
    {
        private readonly Dictionary<string, string> _query = new Dictionary<string, string>();
        public QueryStringBuilder()
        {
        }

        /// <summary>
        /// A null query object leaves the builder empty.
        /// </summary>
        public QueryStringBuilder(object query) : this()
        {
            // Update or parse the query object.
            if (query != null)
                this.AddOrUpdate(query);
        }

        /// <summary>
        /// Both keys and values are URL-encoded. Order follows dictionary enumeration, and an empty
        /// builder gives an empty string.
        /// </summary>
        public string Build()
        {
            // Format: key1=value1&key2=value2&encodedKey=encodedValue
            return string.Join("&", from p in this._query select WebUtility.UrlEncode(p.Key) + "=" + WebUtility.UrlEncode(p.Value));
        }

        public void AddOrUpdate(object query)
        {
            if (query == null)
                return;
            // Each property of the object becomes a key, and a null property value removes that
            // key.
            foreach (var p in query.ToDictionary())
            this.AddOrUpdate(p.Key, p.Value);
        }

        /// <summary>
        /// Updates a QueryStringBuilder with a value ensuring that it is culture-invariant.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddOrUpdate(string key, object value)
        {
            // Null means remove, so a caller can clear a parameter by setting it to null.
            if (value == null)
            {
                _query.Remove(key);
                return;
            }

            string stringValue;
            // All of our primitive values that are valid query strings (int, bool, float, string) implement ToString(IFormatProvider), 
            // so we can use that to ensure we're always dealing with culture-invariant values in our API request.
            if (value is IFormattable formattableValue)
            {
                // The null format uses the type's default format, and the invariant culture keeps
                // a value such as 1.5 from becoming "1,5" under some locales.
                stringValue = formattableValue.ToString(null, SeldavexConstants.ApiCulture);
            }
            else
            {
                // We shouldn't end up here, but if we do, call the default ToString() to perform a best effort at sanitizing our value.
                stringValue = value.ToString();
            }

            // Update the stringValue.
            this._query[key] = stringValue;
        }
    }
}

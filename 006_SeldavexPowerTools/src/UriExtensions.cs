using System;

namespace Seldavex.PowerTools
{
    public static class UriExtensions
    {
        /// <summary>
        /// Returns true if the uri is a non-relative uri and starts
        /// with the words "http" or "https" with case-insenstive 
        /// comparison. Returns false otherwise and does not throw 
        /// an exception if null.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static bool IsHttpOrHttps(this Uri uri)
        {
            if (uri == null)
            {
                return false;
            }

            // A relative Uri has no Scheme to read, so IsAbsoluteUri must be checked first, and
            // the && does that.
            return (uri.IsAbsoluteUri &&
                            (String.Equals(uri.Scheme, Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase) ||
                            String.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase)));
        }

    }
}

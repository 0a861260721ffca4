/*
 * Implements ICookieJar without keeping any cookies: adding does nothing, and applying hands back
 * the target container unchanged.
 */
using System;
using System.Net;

namespace Seldavex.PowerTools.Server.Internals.Http
{
    public class NoOpCookieJar : ICookieJar
    {
        public void AddCookiesToCookieJar(CookieContainer providedCookieContainer, Uri uri)
        { 

        }

        public CookieContainer ApplyCookiesFromCookieJar(CookieContainer targetCookieContainer, Uri uri)
        {
            return targetCookieContainer;
        }
    }
}

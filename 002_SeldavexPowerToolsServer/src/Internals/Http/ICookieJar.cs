/*
 * Contract for copying cookies between a shared jar and a CookieContainer for one URI.
 */
using System;
using System.Net;

namespace Seldavex.PowerTools.Server.Internals.Http
{
    public interface ICookieJar
    {
        void AddCookiesToCookieJar(CookieContainer providedCookieContainer, Uri uri);
        CookieContainer ApplyCookiesFromCookieJar(CookieContainer targetCookieContainer, Uri uri);
    }
}

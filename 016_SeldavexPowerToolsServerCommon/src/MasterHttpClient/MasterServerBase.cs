using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.MasterHttpClient
{
    /// <summary>
    /// Base of the clients that call the master server's web application as a signed-in user: <see cref="Login"/>
    /// keeps the session cookies the master sets (<see cref="_authToken"/>) and its anti-forgery token
    /// (<see cref="_antiForgerySetting"/>), and <see cref="AddIdentityHeaders"/> puts both on later requests.
    /// </summary>
    public abstract class MasterServerBase
    {
        /// <summary>The master's header for the anti-forgery token (as the web application reads it from AJAX requests).</summary>
        public const string ANTIFORGERY_HEADER = "__RequestVerificationToken";

        protected readonly Uri _baseServerUri;
        protected string _authToken;
        protected string _antiForgerySetting;

        /// <summary>Creates the HTTP client of a call; the argument says whether it follows redirects.</summary>
        protected Func<bool, HttpClient> _clientFactory;

        protected MasterServerBase(Uri baseServerUri)
        {
            _baseServerUri = Guard.AgainstNull(baseServerUri, nameof(baseServerUri));
            _clientFactory = allowRedirect => new HttpClient(new HttpClientHandler { AllowAutoRedirect = allowRedirect, UseCookies = false });
        }

        /// <summary>
        /// Signs in with a form POST to <c>login</c>; on success keeps the cookies and the anti-forgery token of the answer.
        /// </summary>
        protected async Task<HttpResponseMessage> Login(string user, string password)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, new Uri(_baseServerUri, "login"))
            {
                Content = new FormUrlEncodedContent(new Dictionary<string, string> { ["username"] = user, ["password"] = password }),
            };

            using var client = _clientFactory(false);
            var response = await client.SendAsync(request).ConfigureAwait(false);
            if (response.IsSuccessStatusCode || (int)response.StatusCode / 100 == 3)
            {
                if (response.Headers.TryGetValues("Set-Cookie", out var cookies))
                {
                    _authToken = string.Join("; ", cookies.Select(c => c.Split(';')[0]));
                }

                if (response.Headers.TryGetValues(ANTIFORGERY_HEADER, out var antiForgery))
                {
                    _antiForgerySetting = antiForgery.FirstOrDefault();
                }
            }

            return response;
        }

        /// <summary>Adds the session cookies and the anti-forgery token, where known, to a request.</summary>
        protected static void AddIdentityHeaders(HttpRequestMessage request, string antiForgerySetting, string authToken)
        {
            Guard.AgainstNull(request, nameof(request));
            if (!string.IsNullOrEmpty(authToken))
            {
                request.Headers.Add("Cookie", authToken);
            }

            if (!string.IsNullOrEmpty(antiForgerySetting))
            {
                request.Headers.Add(ANTIFORGERY_HEADER, antiForgerySetting);
            }
        }
    }
}

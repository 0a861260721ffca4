using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.MasterHttpClient
{
    /// <summary>
    /// Calls the central server's web API as a signed-in user: <see cref="Login"/> reads the login form's antiforgery token,
    /// posts the credentials and keeps the session cookie; <see cref="AddIdentityHeaders"/> puts both on later requests.
    /// </summary>
    public abstract class MasterServerBase
    {
        /// <summary>The central server's login page, relative to its base URL.</summary>
        public const string LOGIN_PATH = "account/login";

        /// <summary>The form field and request header that carry the antiforgery token.</summary>
        public const string ANTIFORGERY_TOKEN_NAME = "__RequestVerificationToken";

        private static readonly Regex AntiForgeryTokenInput = new Regex(
            "<input[^>]*name=\"" + ANTIFORGERY_TOKEN_NAME + "\"[^>]*value=\"(?<token>[^\"]+)\"|<input[^>]*value=\"(?<token>[^\"]+)\"[^>]*name=\"" + ANTIFORGERY_TOKEN_NAME + "\"",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        protected readonly Uri _baseServerUri;

        /// <summary>The session cookies (<c>name=value; ...</c>) of the signed-in user; null before <see cref="Login"/>.</summary>
        protected string _authToken;

        protected AntiForgerySetting _antiForgerySetting;

        /// <summary>Creates the HTTP client; its argument says whether redirects are followed.</summary>
        protected Func<bool, HttpClient> _clientFactory;

        protected MasterServerBase(Uri baseServerUri)
        {
            _baseServerUri = baseServerUri ?? throw new ArgumentNullException(nameof(baseServerUri));
            _clientFactory = allowRedirect => new HttpClient(new HttpClientHandler { AllowAutoRedirect = allowRedirect, UseCookies = false });
        }

        /// <summary>
        /// Signs in; on success <see cref="_authToken"/> and <see cref="_antiForgerySetting"/> are set. Returns the server's answer to the credentials.
        /// </summary>
        protected async Task<HttpResponseMessage> Login(string user, string password)
        {
            var loginUri = new Uri(_baseServerUri, LOGIN_PATH);
            using var client = _clientFactory(false);

            using var page = await client.GetAsync(loginUri);
            page.EnsureSuccessStatusCode();
            var match = AntiForgeryTokenInput.Match(await page.Content.ReadAsStringAsync());
            var formCookies = GetCookies(page).ToList();
            var antiForgeryCookie = formCookies.FirstOrDefault(c => c.Contains("antiforgery", StringComparison.OrdinalIgnoreCase));
            var antiForgery = new AntiForgerySetting(antiForgeryCookie, match.Success ? match.Groups["token"].Value : null);

            var request = new HttpRequestMessage(HttpMethod.Post, loginUri)
            {
                Content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["Username"] = user,
                    ["Password"] = password,
                    [ANTIFORGERY_TOKEN_NAME] = antiForgery.Token ?? string.Empty,
                }),
            };
            AddIdentityHeaders(request, antiForgery, string.Join("; ", formCookies.Where(c => c != antiForgeryCookie)));

            var response = await client.SendAsync(request);
            var sessionCookies = GetCookies(response).Where(c => !c.Contains("antiforgery", StringComparison.OrdinalIgnoreCase)).ToList();
            if (sessionCookies.Count > 0 && (int)response.StatusCode < 400)
            {
                _authToken = string.Join("; ", sessionCookies);
                _antiForgerySetting = antiForgery;
            }
            return response;
        }

        /// <summary>
        /// Sends the session and antiforgery cookies, and the antiforgery token header.
        /// </summary>
        protected static void AddIdentityHeaders(HttpRequestMessage request, AntiForgerySetting antiForgery, string authToken)
        {
            var cookies = new[] { authToken, antiForgery?.Cookie }.Where(c => !string.IsNullOrEmpty(c)).ToList();
            if (cookies.Count > 0)
            {
                request.Headers.Add("Cookie", string.Join("; ", cookies));
            }
            if (!string.IsNullOrEmpty(antiForgery?.Token))
            {
                request.Headers.Add(ANTIFORGERY_TOKEN_NAME, antiForgery.Token);
            }
        }

        /// <summary>
        /// The cookies a response sets, each as <c>name=value</c>.
        /// </summary>
        private static IEnumerable<string> GetCookies(HttpResponseMessage response)
            => response.Headers.TryGetValues("Set-Cookie", out var values)
                ? values.Select(v => v.Split(';')[0].Trim()).Where(v => v.Length > 0)
                : Enumerable.Empty<string>();
    }
}

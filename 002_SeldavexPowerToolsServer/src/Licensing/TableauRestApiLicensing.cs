/*
 * Decides whether a Tableau Server is licensed to run this product. Each public overload checks
 * its own arguments and hands a sign-in callback to one shared path. That path connects to the
 * server, signs in and fetches the license, using either the separate license call or the legacy
 * combined call depending on a server feature, then registers the install when needed. If the
 * server path yields nothing, a cached license for the same URL is used instead. A license whose
 * state is in the product's valid list is written back to the cache, and an invalid one evicts the
 * entry.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Caching;
using Seldavex.PowerTools.Install;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Licensing
{
    public class TableauRestApiLicensing : ISeldavexApiLicensing
    {

        private readonly PowerToolsProductInfo _productInfo;
        /// <summary>
        /// GetOrGenerate is not called until a license check first reads Value, so constructing
        /// this class does not touch the installation id manager.
        /// </summary>
        private readonly Lazy<Guid> _installationId;
        private readonly ISeldavexServerClient _client;
        private readonly ILogger _logger;
        /// <summary>
        /// May be null, which turns caching off: every cache call below is null-conditional, and
        /// GetLicenseFromCache returns null.
        /// </summary>
        private readonly IExpiringMemoryCache<string, ILicenseInfo> _expirationCache;

        public TableauRestApiLicensing(PowerToolsProductInfo productInfo,
                              ISeldavexServerClient client,
                              ILogger logger,
                              IGuidInstallationIdManager installationIdManager,
                              IExpiringMemoryCache<string, ILicenseInfo> expirationCache
                              )
        {
            // The product info must be valid here, since its ValidLicenseStates list is what
            // IsValidLicense checks every license against.
            Guard.AgainstArgumentInvalid(!productInfo.IsValid, nameof(productInfo), "productInfo is not valid");
            _productInfo = productInfo;
            _client = Guard.AgainstNull(client, nameof(client));
            _logger = Guard.AgainstNull(logger, nameof(logger));
            Guard.AgainstNull(installationIdManager, nameof(installationIdManager));
            _installationId = new Lazy<Guid>(installationIdManager.GetOrGenerate);
            _expirationCache = expirationCache;

        }


        /// <summary>
        /// Sign-in is deferred into the callback, so it runs only after ConnectAsync has produced a
        /// server connection.
        /// </summary>
        public async Task<bool> GetServerLicenseAsync(string url, ISeldavexSiteConnectionInfo connectionInfo, CancellationToken cancel)
        {
            Guard.AgainstNullEmptyOrWhiteSpace(url, nameof(url));
            Guard.AgainstNull(connectionInfo, nameof(connectionInfo));

            return await this.GetServerLicenseFromServerOrCacheAsync(url, async (conn) =>
            await conn.RestApi.SignInAsync(connectionInfo, cancel),
    cancel);
        }

        /// <summary>
        /// A null siteContentUrl is passed to sign-in as an empty string, while url and authToken
        /// are checked first.
        /// </summary>
        public async Task<bool> GetServerLicenseAsync(string url, string siteContentUrl, string authToken, CancellationToken cancel)
        {
            Guard.AgainstNullEmptyOrWhiteSpace(url, nameof(url));
            Guard.AgainstNullOrEmpty(authToken, nameof(authToken));

            return await this.GetServerLicenseFromServerOrCacheAsync(url, async (conn) =>
            await conn.RestApi.SignInAsync(siteContentUrl ?? "", authToken, cancel),
    cancel);
        }

        /// <summary>
        /// As with the token overload, a null siteContentUrl becomes an empty string, and only url,
        /// username and password are checked.
        /// </summary>
        public async Task<bool> GetServerLicenseAsync(string url, string siteContentUrl, string username, string password, CancellationToken cancel)
        {
            Guard.AgainstNullEmptyOrWhiteSpace(url, nameof(url));
            Guard.AgainstNullOrEmpty(username, nameof(username));
            Guard.AgainstNull(password, nameof(password));

            return await this.GetServerLicenseFromServerOrCacheAsync(url, async (conn) =>
            await conn.RestApi.SignInAsync(siteContentUrl ?? "", username, password, cancel),
    cancel);
        }

        private async Task<bool> GetServerLicenseFromServerOrCacheAsync(string url, Func<ISeldavexServerConnection, Task<SignInResult<IRestApiSiteConnection>>> signInFunc, CancellationToken cancel)
        {
            var cacheKey = url.ToLowerInvariant();

            string productName = this._productInfo.Product.GetProductName();

            // The server result always wins. The cache is consulted only when the server path
            // returns null after a connect, sign-in, license or unexpected error.
            ILicenseInfo licenseResult = (await this.GetLicenseFromServerAndRegisterAsync(url, signInFunc, cancel, productName))
                                     ?? this.GetLicenseFromCache(url, cacheKey);
            if (licenseResult == null)
                return false;


            // Both fresh and cached licenses are checked. Evicting an invalid one stops a later
            // server outage from falling back on it.
            if (!this.IsValidLicense(licenseResult))
            {
                _logger.LogDebug("License validation failed. Server is not licensed to run " + productName + ". License state: {state}", licenseResult.LicenseState);

                _expirationCache?.Remove(cacheKey);
                return false;
            }

            // Writes back whichever license was just accepted, whether it came from the server or
            // from the cache.
            this._expirationCache?.Set(cacheKey, licenseResult);
            return true;
        }

        /// <summary>
        /// Every exception from connecting, signing in, fetching or registering is logged and
        /// turned into null, so the caller falls back on the cache. Because
        /// OperationCanceledException is also caught, cancellation falls back on the cache too.
        /// </summary>
        private async Task<ILicenseInfo> GetLicenseFromServerAndRegisterAsync(string url, Func<ISeldavexServerConnection, Task<SignInResult<IRestApiSiteConnection>>> signInFunc, CancellationToken cancel, string productName)
        {
            using (_logger.BeginScope("Connecting to Tableau Server for license check and product registration. Server: \"{0}\"", url))
            {

                try
                {
                    var restSiteConnection = await this.ConnectAndSignInAsync(url, signInFunc, cancel);
                    if (restSiteConnection == null)
                        return null;

                    return await this.GetLicenseFromServerAndRegisterAsync(restSiteConnection, productName, cancel);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Unexpected error getting license from server");
                    return null;
                }
            }
        }


        /// <summary>
        /// Failures return null instead of throwing. AssertConnection and AssertSiteConnection are
        /// reached only after Success has been checked.
        /// </summary>
        private async Task<IRestApiSiteConnection> ConnectAndSignInAsync(string url, Func<ISeldavexServerConnection, Task<SignInResult<IRestApiSiteConnection>>> signInFunc, CancellationToken cancel)
        {

            var connectResult = await this._client.ConnectAsync(url, cancel);
            if (!connectResult.Success)
            {
                this._logger.LogError(connectResult.Exception, "Failed to connect to Tableau Server");
                return null;
            }

            var serverConnection = connectResult.AssertConnection();

            var signInResult = await signInFunc(serverConnection);
            if (!signInResult.Success)
            {
                this._logger.LogError(signInResult.Exception, "Failed to login to the Tableau Server REST API (default site)");
                return null;
            }

            return signInResult.AssertSiteConnection();

        }


        /// <summary>
        /// A failed result or null Data both count as having no license data, and each case logs
        /// its own message. On success only the license state is logged.
        /// </summary>
        private bool HasLicensingData(IResult<ILicenseInfo> licenseResult)
        {
            if (!licenseResult.Success)
            {
                _logger.LogError(licenseResult.Exception, "Failed to check license");
                return false;
            }

            if (licenseResult.Data == null)
            {
                _logger.LogError("License result data is null");
                return false;
            }
            _logger.LogDebug("Server returned license info. {@info}", new { licenseResult.Data.LicenseState });

            return true;
        }

        private async Task<ILicenseInfo> GetLicenseFromServerAndRegisterAsync(IRestApiSiteConnection restSiteConnection, string productName, CancellationToken cancel)
        {
            var installId = this._installationId.Value;
            var buildVersion = this._productInfo.BuildVersion;
            var buildDateTimeUtc = this._productInfo.BuildDateTimeUtc;

            _logger.LogDebug("Checking license. {@info}", new { InstallationId = installId, Product = productName, BuildVersion = buildVersion, BuildDateTimeUtc = buildDateTimeUtc });

            // The feature check selects the protocol. Servers with the decoupled feature get the
            // license and the registration as two calls, while others use one call that registers
            // while fetching.
            bool supportsDecoupled = restSiteConnection.Features.Server.HasFeature(ServerFeatures.PowerToolLicensingRegistrationDecoupled);

            IResult<ILicenseInfo> licenseResult = null;
            var fallbackOnLegacyLicensing = false;

            if (supportsDecoupled)
            {
                licenseResult = await restSiteConnection.Licensing.GetPowerToolLicenseAsync(_productInfo, cancel);


                //HACK: #543/#516 The REST API returns 404 when the user has not opted-in to share telemetry data.
                // 404 is a valid response for the new call, so have to use this hack to check if the caller is opted-in
                if (licenseResult.StatusCode == HttpStatusCode.NotFound)
                {
                    fallbackOnLegacyLicensing = true;
                }

            }

            if (!supportsDecoupled || fallbackOnLegacyLicensing)
            {
                // The legacy call takes the installation id and registers the product as part of
                // the license request.
                licenseResult = await restSiteConnection.Licensing.GetPowerToolLicenseAndRegisterAsync(installId, _productInfo, cancel);
            }

            if (!this.HasLicensingData(licenseResult))
                return null;


            // The separate registration runs only on the decoupled path and only for a valid
            // license. Its success or failure is logged but does not change the returned license.
            if (supportsDecoupled && this.IsValidLicense(licenseResult.Data) && !fallbackOnLegacyLicensing)
            {
                await this.RegisterPowerToolAsync(restSiteConnection, cancel);
            }

            return licenseResult.Data;
        }

        private async Task<bool> RegisterPowerToolAsync(IRestApiSiteConnection restSiteConnection, CancellationToken cancel)
        {
            _logger.LogDebug("Registering product");

            var registerResult = await restSiteConnection.Licensing.RegisterPowerToolAsync(this._installationId.Value, this._productInfo, cancel);
            if (!registerResult.Success)
            {
                _logger.LogWarning(registerResult.Exception, "Failed to register product");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null both when caching is off and when the key has no live entry.
        /// </summary>
        private ILicenseInfo GetLicenseFromCache(string url, string cacheKey)
        {
            if (this._expirationCache == null)
            {
                _logger.LogDebug("Licensing cache is diabled.");
                return null;
            }
            if (_expirationCache.TryGet(cacheKey, out ILicenseInfo licenseInfo))
            {
                _logger.LogDebug("Returning cached license. Server: {url}", url);
                return licenseInfo;
            }
            _logger.LogDebug("No cached license was found. Server: {url}", url);
            return null;
        }


        private bool IsValidLicense(ILicenseInfo licenseToValidate)
        {
            Guard.AgainstNull(licenseToValidate, nameof(licenseToValidate));

            // Validity is purely membership of the license's state in the product's
            // ValidLicenseStates list.
            if (!this._productInfo.ValidLicenseStates.Contains(licenseToValidate.LicenseState))
                return false;

            return true;
        }
    }
}

/*
 * LicensingEndpoint sends power tool licensing and registration requests to the server and returns
 * the outcome as results. Each method first checks a server feature flag and, if that check fails,
 * returns the failure result without making any HTTP call. GetPowerToolLicenseAndRegisterAsync
 * does licensing and registration in one "/licensing" call, gated on PowerToolLicensing.
 * GetPowerToolLicenseAsync and RegisterPowerToolAsync split that work into two separate calls,
 * both gated on PowerToolLicensingRegistrationDecoupled.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Licensing;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using static Seldavex.PowerTools.Server.Rest.Serialization.Licensing;

namespace Seldavex.PowerTools.Server.Rest.Endpoints
{
    internal class LicensingEndpoint : RestApiSiteEndpoint, ILicensingEndpoint
    {
        internal LicensingEndpoint(IRestApiConnection serverConnection, IRestApiSiteConnection siteConnection, IRestHttpClient httpClient) 
            : base(serverConnection, siteConnection, httpClient)
        { }

        public async Task<IResult<ILicenseInfo>> GetPowerToolLicenseAndRegisterAsync(Guid installationId, PowerToolsProductInfo productInfo, CancellationToken cancel)
        {
            // This method is gated on the older combined feature, while the two methods below it
            // require the decoupled one.
            if (!VerifyFeature<ServerFeatures, ILicenseInfo>(
                features: x => x.Server,
                feature: ServerFeatures.PowerToolLicensing,
                result: out var licensingFailed))
            {
                return licensingFailed;
            }

            // The installation id uses the "D" format, which is 32 hex digits in hyphen-separated
            // groups. The build time is sent as milliseconds since the Unix epoch, cast to ulong.
            var request = new PowerToolActivationRequest()
            {
                PowerToolActivation = new PowerToolActivationRequest.PowerToolActivationType()
                {
                    Id = installationId.ToString("D"),
                    Product = productInfo.Product.GetProductName(),
                    BuildDate = (ulong) productInfo.BuildDateTimeUtc.GetMillisecondsSinceUnixEpoch(),
                    ProductVersion = productInfo.BuildVersion
                }
            };

            // This is the only call here that uses the Licensing timeout category; the other two
            // use Default.
            var requestBuilder = new RequestBuilder(RequestTimeoutCategory.Licensing)
            {
                Method = HttpMethod.Post,
                Endpoint = "/licensing",
                Content = request
            };

            // Transform exposes only the response's LicenseInfo as the method's result.
            return (await HttpClient
                .ExecuteRequestAsync<PowerToolActivationResponse>(requestBuilder, cancel)
                .ConfigureAwait(false))
                .Transform(x => x.LicenseInfo);
        }

        public async Task<IResult<ILicenseInfo>> GetPowerToolLicenseAsync(PowerToolsProductInfo productInfo, CancellationToken cancel)
        {
            if (!VerifyFeature<ServerFeatures, ILicenseInfo>(
                features: x => x.Server,
                feature: ServerFeatures.PowerToolLicensingRegistrationDecoupled,
                result: out var licensingFailed))
            {
                return licensingFailed;
            }

            // Getting a license sends only the product name; the installation id and version go to
            // the separate registration call.
            var request = new PowerToolLicensingRequest()
            {
                PowerToolLicensing = new PowerToolLicensingRequest.PowerToolLicensingType()
                {
                    Product = productInfo.Product.GetProductName()
                }
            };

            var requestBuilder = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = "/powertool-licensing",
                Content = request
            };

            return (await HttpClient
                .ExecuteRequestAsync<PowerToolLicensingResponse>(requestBuilder, cancel)
                .ConfigureAwait(false))
                .Transform(x => x.LicenseInfo);
        }

        public async Task<IResult> RegisterPowerToolAsync(Guid installationId, PowerToolsProductInfo productInfo, CancellationToken cancel)
        {
            // This check is typed to IResult, so a failed check can be returned directly as this
            // method's untyped result.
            if (!VerifyFeature<ServerFeatures, IResult>(
                features: x => x.Server,
                feature: ServerFeatures.PowerToolLicensingRegistrationDecoupled,
                result: out var licensingFailed))
            {
                return licensingFailed;
            }

            var request = new PowerToolRegistrationRequest()
            {
                PowerToolRegistration = new PowerToolRegistrationRequest.PowerToolRegistrationType()
                {
                    Id = installationId.ToString("D"),
                    Product = productInfo.Product.GetProductName(),
                    ProductVersion = productInfo.BuildVersion
                }
            };

            var requestBuilder = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = "/powertool-registration",
                Content = request
            };

            // The non-generic call is used because no response body is read, and its result is
            // returned unchanged.
            return await HttpClient
                .ExecuteRequestAsync(requestBuilder, cancel)
                .ConfigureAwait(false);
        }
    }
}

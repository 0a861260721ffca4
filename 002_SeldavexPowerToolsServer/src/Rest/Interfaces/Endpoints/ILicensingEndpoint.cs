/*
 * Product licence lookup and registration. The combined method takes an installation id and
 * product info, as the register-only method does, while the lookup-only method needs just the
 * product info.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Licensing;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface ILicensingEndpoint
    {
        Task<IResult<ILicenseInfo>> GetPowerToolLicenseAndRegisterAsync(Guid installationId, PowerToolsProductInfo productInfo, CancellationToken cancel);

        Task<IResult<ILicenseInfo>> GetPowerToolLicenseAsync(PowerToolsProductInfo productInfo, CancellationToken cancel);

        Task<IResult> RegisterPowerToolAsync(Guid installationId, PowerToolsProductInfo productInfo, CancellationToken cancel);
    }
}

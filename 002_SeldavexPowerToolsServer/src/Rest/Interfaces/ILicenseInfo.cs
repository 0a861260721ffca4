/*
 * License lookup result. Unlicensed is value 0, so it is the default state.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface ILicenseInfo 
    {
        LicenseState LicenseState { get; }
    }
}

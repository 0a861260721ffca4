/*
 * License states. Unlicensed is value 0 and so the enum's default value.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public enum LicenseState
    {
        Unlicensed,
        Trial,
        LicensedOther,
        LicensedServerMonitoring,
        LicensedPowerToolsDeployment
    }
}

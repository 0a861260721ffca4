/*
 * The two alias members share values with Tds and Tdsx, so they compare equal.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    public enum DataSourceType
    {
        Tds,
        Tdsx,
        Tde,
        Hyper,
        SeldavexDataSource = Tds,
        SeldavexPackagedDataSource = Tdsx
    }
}

namespace Seldavex.PowerTools.Server.Interfaces
{
    public enum DataSourceType
    {
        Tds,
        Tdsx,
        Tde,
        Hyper
    }
}

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    public interface IKeychain
    {
    }
}

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A user of a permissions lexicon, with its unique id.
    /// </summary>
    public interface IUserWithLuid : IUser
    {
        string Luid { get; }
    }
}

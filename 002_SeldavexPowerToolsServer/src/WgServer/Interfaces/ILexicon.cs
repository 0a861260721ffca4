namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The users and groups a permissions reply names.
    /// </summary>
    public interface ILexicon
    {
        IUserWithLuid[] Users { get; }

        IGroup[] Groups { get; }
    }
}

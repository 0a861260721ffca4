namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// A project as both interfaces see it.
    /// </summary>
    public interface IJoinedProject : IJoined<WgServer.Interfaces.IProject, Rest.Interfaces.IProject>
    {
    }
}

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Topics of the online help that messages point to.
    /// </summary>
    public enum PowerToolsServerHelpUrlToken
    {
        CustomServerDirectoryHelpUrl,
    }
}

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Builds links into the online help.
    /// </summary>
    public static class HelpUrl
    {
        public const string BASE_URL = "https://help.seldavex.com/powertools/";

        /// <summary>
        /// The help page of the topic, e.g. <c>https://help.seldavex.com/powertools/?token=CustomServerDirectoryHelpUrl</c>.
        /// </summary>
        public static string ForToken(PowerToolsServerHelpUrlToken token) => BASE_URL + "?token=" + token;
    }
}

/*
 * Lets views get a help link URL for a token; the URL helper itself is not used.
 */
using Microsoft.AspNetCore.Mvc;

namespace Seldavex.PowerTools.Mvc
{
    public static class IUrlHelperExtensions
    {
        public static string HelpLinkUrl(this IUrlHelper urlHelper, Server.PowerToolsServerHelpUrlToken token)
            => Server.HelpUrl.ForToken(token);
    }
}

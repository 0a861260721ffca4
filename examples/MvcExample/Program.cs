using Seldavex.PowerTools.Mvc;

namespace MvcExample
{
    /// <summary>
    /// The part's web host: settings and logs under App_Data, listening on the port of "urls" (5917) through ConfigureWebServer.
    /// </summary>
    public class Program : WebApplication<Startup>
    {
        public static void Main() => new Program().Run();
    }
}

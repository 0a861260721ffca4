using Seldavex.PowerTools.Mvc;

namespace MvcExample
{
    /// <summary>
    /// The part's web host: settings and logs under App_Data, listening on http://127.0.0.1:5917.
    /// </summary>
    public class Program : WebApplication<Startup>
    {
        public static void Main() => new Program().Run();
    }
}

namespace Seldavex.PowerTools.Server.Common.LogMonitoring
{
    /// <summary>
    /// The program that writes a kind of log. Some kinds have two names; each pair shares one value.
    /// </summary>
    public enum LogGenerator
    {
        Unknown = 0,
        Httpd = 1,
        Http = Httpd,
        VizPortal = 2,
        Vizportal = VizPortal,
        Hyper = 3,
        DataEngine = Hyper,
        Backgrounder = 4,
        BackgrounderTableauServer = 5,
        DataServer = 6,
        VizqlDataServer = DataServer,
        VizQLServer = 7,
        VizqlServer = VizQLServer,
        ClusterController = 8,
        BackgrounderVizql = 9,
        VizqlBackgrounder = BackgrounderVizql,
        StandaloneGateway = 10,
        ApplicationServerUserRequest = 11,
    }
}

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The user or group a workbook's thumbnails are drawn as.
    /// </summary>
    public class Impersonation
    {
        public Impersonation(ImpersonationType type, string name)
        {
            Type = type;
            Name = name;
        }

        public ImpersonationType Type { get; }

        public string Name { get; }
    }
}

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Whether a workbook's thumbnails are drawn as a user or a group.
    /// </summary>
    public enum ImpersonationType
    {
        User,

        Group
    }
}

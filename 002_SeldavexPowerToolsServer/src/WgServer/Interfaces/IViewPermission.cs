namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The grantees of one view of a workbook.
    /// </summary>
    public interface IViewPermission
    {
        string Name { get; }

        string RepositoryUrl { get; }

        IGrantee[] Grantees { get; }
    }
}

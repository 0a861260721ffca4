namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The reply to a workbook permissions request.
    /// </summary>
    public interface IWorkbookPermissionsResponse
    {
        ILexicon Lexicon { get; }

        IWorkbookPermissions Permissions { get; }

        Impersonation ThumbnailUser { get; }
    }
}

using System;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A workbook as the legacy API lists it, with its views.
    /// </summary>
    public interface IWorkbook : IProjectContent
    {
        int Id { get; }

        Guid? Luid { get; }

        string Name { get; }

        string RepositoryUrl { get; }

        IView[] Views { get; }
    }
}

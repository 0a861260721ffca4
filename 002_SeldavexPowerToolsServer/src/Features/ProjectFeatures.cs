/*
 * Lists project operations, including filter and sort, that a feature set can track.
 */
namespace Seldavex.PowerTools.Server.Features
{
    public enum ProjectFeatures
    {
        CreateProject,
        QueryProjects,
        QueryProjectPermissions,
        UpdateProject,
        DeleteProject,
        PublishSamples,
        Filter,
        Sort,
    }
}

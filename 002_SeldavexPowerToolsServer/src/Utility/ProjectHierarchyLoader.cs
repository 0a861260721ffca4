/*
 * Builds a project tree from the flat list of all project pages that the Rest connection returns.
 * A failed listing is passed on as a failed result. Otherwise each project is linked under the
 * project its ParentProjectId names, siblings are sorted by name, and every node is returned in
 * one flat list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public class ProjectHierarchyItem
    {
        public ProjectHierarchyItem(IProject serverProject, ProjectHierarchyItem parent = null)
        {
            ServerProject = serverProject ?? throw new System.ArgumentNullException(nameof(serverProject));
            Parent = parent;
            // Example: project B under A gets A's path extended with B, while a root project gets
            // a path built from its own name.
            ProjectPath = Parent != null ? Parent.ProjectPath.AddProject(ServerProject.Name) : ProjectPath.FromProjectName(ServerProject.Name);
            WritableChildProjects = new List<ProjectHierarchyItem>();
            ChildProjects = WritableChildProjects.AsReadOnly();
        }

        public IProject ServerProject { get; }
        public ProjectHierarchyItem Parent { get; }

        public ProjectPath ProjectPath { get; }

        /// <summary>
        /// The loader adds children to this list, and ChildProjects wraps the same list, so those
        /// additions show through it.
        /// </summary>
        internal List<ProjectHierarchyItem> WritableChildProjects { get; }

        public IReadOnlyList<ProjectHierarchyItem> ChildProjects { get; }
    }

    public class ProjectHierarchyLoader
    {
        private readonly IRestApiSiteConnection _restApi;

        public ProjectHierarchyLoader(IRestApiSiteConnection restApi)
        {
            _restApi = restApi;
        }

        public async Task<IResult<IList<ProjectHierarchyItem>>> BuildProjectTreeAsync(CancellationToken cancel)
        {
            var result = await _restApi.Projects.ListAllPagesAsync(cancel: cancel, pageSize: TableauServerConnectionOptions.DefaultPageSize);
            if (!result.Success)
            {
                return new Result<IList<ProjectHierarchyItem>>(result);
            }
            // The list holds every project reachable from a root, not just the roots themselves.
            var projectTree = BuildServerProjectTree(result.Data).ToList();
            return new Result<IList<ProjectHierarchyItem>>(result, projectTree);
        }

        private IEnumerable<ProjectHierarchyItem> BuildServerProjectTree(IProject[] projects, ProjectHierarchyItem parent = null)
        {
            // With no parent, only projects whose ParentProjectId is null are taken, and a project
            // whose parent id matches no listed project is never reached.
            foreach (var current in projects.Where(x => x.ParentProjectId == parent?.ServerProject.Id).OrderBy(x => x.Name))
            {
                var projectItem = new ProjectHierarchyItem(current, parent);
                // The recursive call runs once here and its full flat result is kept.
                var children = BuildServerProjectTree(projects, projectItem).ToList();

                // yield the children first so recursion is depth-first
                projectItem.WritableChildProjects.AddRange(children.Where(c => c.Parent == projectItem));
                foreach (var child in children)
                {
                    yield return child;
                }
                // Example: root A with child B and grandchild C yields C, B, A. A's ChildProjects
                // holds only B, because C's Parent is B.
                yield return projectItem;
            }
        }
    }
}

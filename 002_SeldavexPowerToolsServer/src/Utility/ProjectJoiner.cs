/*
 * Pairs projects from the WG server interface with projects from the REST interface by walking
 * both project trees one level at a time, starting from the top. JoinAllProjects fetches both
 * complete lists concurrently. RecursiveJoinProjects then takes each level's children through
 * JoinProjectsByParentId and matches them by name in JoinProjectsByName, descending only through
 * matched pairs. FetchAllAsync returns the whole join. FetchByGuids and JoinAsync rebuild the join
 * on every call and filter it by REST id or WG id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using IProject = Seldavex.PowerTools.Server.WgServer.Interfaces.IProject;

namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// Each joined item holds one WG project and one REST project. No result is kept between calls,
    /// so every fetch runs both listings again.
    /// </summary>
    public class ProjectJoiner : Joiner<IJoinedProject, IProject, Rest.Interfaces.IProject>, IProjectJoiner
    {
        /// <summary>
        /// Lists WG projects over the same WG connection that is passed to the base class.
        /// </summary>
        private readonly IWgProjectLister _wgProjectLister;

        public ProjectJoiner(IWgServerApiSiteConnection wgConnection, IRestApiSiteConnection restConnection)
            : base(wgConnection, restConnection)
        {
            _wgProjectLister = new WgProjectLister(wgConnection);
        }

        
        /// <summary>
        /// Null ids give a successful empty list. Ids with no matching REST project are ignored,
        /// and a failed join is returned unchanged.
        /// </summary>
        public override async Task<Interfaces.IResult<IList<IJoinedProject>>> FetchByGuids(IEnumerable<Guid> ids,
            CancellationToken cancel)
        {
            ids = ids ?? Enumerable.Empty<Guid>();
            var projectsTask = JoinAllProjects(cancel);
            var joinedProjects = await projectsTask;
            if (!joinedProjects.Success)
            {
                return joinedProjects;
            }
            return new Result<IList<IJoinedProject>>(Result.EmptySuccess,
                joinedProjects.Data.Where(x => ids.Contains(x.RestItem.Id)).ToList()); 
        }

        public override async Task<Interfaces.IResult<IList<IJoinedProject>>> FetchAllAsync(CancellationToken cancel)
        {
            return await JoinAllProjects(cancel);
        }
        
        public async Task<Interfaces.IResult<IList<IJoinedProject>>> JoinAsync(IEnumerable<int> ids,
            CancellationToken cancel)
        {
            ids = ids ?? Enumerable.Empty<int>();
            var projectsTask = JoinAllProjects(cancel);
            var joinedProjects = await projectsTask;
            if (!joinedProjects.Success)
            {
                return joinedProjects;
            }
            return new Result<IList<IJoinedProject>>(Result.EmptySuccess,
                joinedProjects.Data.Where(x => ids.Contains(x.WgItem.Id)).ToList()); 
        }

        
        private async Task<Interfaces.IResult<IList<IJoinedProject>>> JoinAllProjects(CancellationToken cancel)
        {
            try
            {
                // Both listings are started before either is awaited, so they run concurrently.
                // ConfigureAwait(false) keeps the continuations off the caller's context.
                var restProjectsTask = RestConnection.Projects.ListAllPagesAsync(cancel, pageSize: TableauServerConnectionOptions.DefaultPageSize)
                    .ConfigureAwait(false);
                var wgProjectsTask = _wgProjectLister.ListAllAsync(cancel).ConfigureAwait(false);

                // Both results are awaited before either is checked. If both fail, the WG failure
                // is the one returned.
                var wgProjectResult = await wgProjectsTask;
                var restProjectResult = await restProjectsTask;

                if (!wgProjectResult.Success)
                {
                    return new Result<IList<IJoinedProject>>(wgProjectResult);
                }

                if (!restProjectResult.Success)
                {
                    return new Result<IList<IJoinedProject>>(restProjectResult);
                }

                var processedProjects = new List<IJoinedProject>(wgProjectResult.Data.Length);
                // The walk starts at the root, where WG top-level projects have parent id 0 and
                // REST ones have a null parent id. Example: WG roots A and B and REST roots a and
                // C, with the name comparer equating A and a, give one pair (A, a). B, C and all
                // their descendants are left out.
                var joinedProjects = RecursiveJoinProjects(wgProjectResult.Data.ToList(),
                    restProjectResult.Data.ToList(),
                    processedProjects);
                return new Result<IList<IJoinedProject>>(Result.EmptySuccess, joinedProjects);
            }
            catch (Exception ex)
            {
                // Any exception, including a duplicate-name error from JoinProjectsByName, becomes
                // a failed result instead of propagating.
                return Result<IList<IJoinedProject>>.FromException(ex);
            }
        }

        /// <summary>
        /// Appends all pairs of one level first, then the subtree of each pair in turn, and returns
        /// the same processedProjects list it was given.
        /// </summary>
        private IList<IJoinedProject> RecursiveJoinProjects(
            List<IProject> wgProjects,
            List<Rest.Interfaces.IProject> restProjects,
            List<IJoinedProject> processedProjects,
            int wgParentProjectId = 0,
            Guid? restParentProjectid = null)
        {
            var interProjects = JoinProjectsByParentId(wgProjects, restProjects,
                wgParentProjectId, restParentProjectid);
            processedProjects.AddRange(interProjects);

            foreach (var project in interProjects)
            {
                RecursiveJoinProjects(wgProjects, restProjects, processedProjects, project.WgItem.Id,
                    project.RestItem.Id);
            }

            return processedProjects;
        }

        private IList<IJoinedProject> JoinProjectsByParentId(List<IProject> fullWgProjectsList,
            List<Rest.Interfaces.IProject> fullRestProjects,
            int wgParentProjectId,
            Guid? restParentProjectid)
        {
            Guard.AgainstNull(fullWgProjectsList, nameof(fullWgProjectsList));
            Guard.AgainstNull(fullRestProjects, nameof(fullRestProjects));

            // Selects the direct children of the current parent on each side by comparing parent
            // ids. The full lists are rescanned at every level.
            var singleLevelWgProjects = fullWgProjectsList.Where(x => x.ParentProjectId == wgParentProjectId)
                .ToList();

            var singleLevelRestProjects = 
                fullRestProjects
                .Where(x => x.ParentProjectId == restParentProjectid)
                .ToList();

            return JoinProjectsByName(singleLevelWgProjects, singleLevelRestProjects).ToList(); 
        }

        private IList<IJoinedProject> JoinProjectsByName(List<IProject> singleWgProjectLevel,
            List<Rest.Interfaces.IProject> singleRestProjectLevel)
        {
            Guard.AgainstNull(singleWgProjectLevel, nameof(singleWgProjectLevel));
            Guard.AgainstNull(singleRestProjectLevel, nameof(singleRestProjectLevel));

            var result = new List<IJoinedProject>();
            // If two REST projects at one level have names that are equal under
            // ProjectNameComparer, ToDictionary throws.
            var restProjectsDict =
                singleRestProjectLevel.ToDictionary(x => x.Name, SeldavexConstants.ProjectNameComparer);

            foreach (var wgProject in singleWgProjectLevel)
            {
                // WG projects with no REST namesake at this level are dropped, and so are REST
                // projects that no WG project names.
                if (restProjectsDict.ContainsKey(wgProject.Name))
                {
                    result.Add(new JoinedProject(wgProject, restProjectsDict[wgProject.Name]));
                }
            }

            return result;
        }

    }
}

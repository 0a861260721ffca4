/*
 * Declares the asynchronous REST operations for projects: creating, fetching, deleting and listing
 * them, and reading, adding and removing permission grants. Grants can apply to the project itself
 * or to one content kind named in the method: data sources, workbooks, flows, metrics, tables,
 * data roles or lenses. Every method takes a CancellationToken. Every method returns an IResult
 * wrapper, or an IPagedResult for a single page, rather than a bare value.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface IProjectsEndpoint
    {
        /// <summary>
        /// parentProjectId and contentPermissions are nullable, so a caller can leave out the
        /// parent project and the permission setting and supply only a name and description.
        /// </summary>
        Task<IResult<IProject>> CreateAsync(
            Guid? parentProjectId,
            string name,
            string description,
            ProjectContentPermissions? contentPermissions,
            CancellationToken cancel);

        /// <summary>
        ///   <para>
        ///     Generally, this can only be called by Server Administrators, 
        ///     but site administrators can delete projects on their own sites.
        ///   </para>
        ///   <para>
        ///     This call is valid for Server 2018.2 and site role of "SupportUser".
        ///   </para>
        /// </summary>
        Task<IResult> DeleteAsync(Guid projectId, CancellationToken cancel);

        /// <summary>
        /// Fetches one project by its Guid. The project comes back inside an IResult rather than as
        /// a bare IProject.
        /// </summary>
        Task<IResult<IProject>> GetAsync(Guid projectId, CancellationToken cancel);

        /// <summary>
        /// Returns a single page. Sorting, filtering and paging all default to null. The
        /// CancellationToken comes first because C# requires optional parameters to follow the
        /// required ones.
        /// </summary>
        Task<IPagedResult<IProject>> ListPageAsync(
            CancellationToken cancel,
            ProjectsSorter? sortBy = null, 
            ProjectsFilter? filter = null,
            IPagingOptions? paging = null);

        /// <summary>
        /// Gathers every page into one array. The pageSize default must be a compile-time constant,
        /// which is why it refers to TableauServerConnectionOptions.DefaultPageSize.
        /// </summary>
        Task<IResult<IProject[]>> ListAllPagesAsync(
            CancellationToken cancel,
            ProjectsSorter? sortBy = null, 
            ProjectsFilter? filter = null,
            int pageSize = TableauServerConnectionOptions.DefaultPageSize);


        // Permissions

        Task<IResult<IPermissions>> GetPermissionsAsync(Guid projectId, CancellationToken cancel);

        /// <summary>
        /// The permission getters share one shape: a project Guid in, an IPermissions result out.
        /// They differ only in which content kind's permissions they address.
        /// </summary>
        Task<IResult<IPermissions>> GetDataSourcePermissionsAsync(
            Guid projectId, CancellationToken cancel);

        Task<IResult<IPermissions>> GetWorkbookPermissionsAsync(
            Guid projectId, CancellationToken cancel);

        Task<IResult<IPermissions>> GetFlowsPermissionsAsync(Guid projectId, CancellationToken cancel);

        Task<IResult<IPermissions>> GetMetricsPermissionsAsync(Guid projectId, CancellationToken cancel);

        Task<IResult<IPermissions>> GetTablesPermissionsAsync(
            Guid projectId, CancellationToken cancel);

        Task<IResult<IPermissions>> GetDataRolesPermissionsAsync(
            Guid projectId, CancellationToken cancel);

        Task<IResult<IPermissions>> GetLensesPermissionsAsync(
            Guid projectId, CancellationToken cancel);


        /// <summary>
        /// The add methods accept any sequence of grantees and return them as an IGrantee array
        /// inside the result.
        /// </summary>
        Task<IResult<IGrantee[]>> AddPermissionsAsync(
            Guid projectId,
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult<IGrantee[]>> AddDatasourcePermissionsAsync(
            Guid projectId,
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult<IGrantee[]>> AddWorkbookPermissionsAsync(
            Guid projectId,
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult<IGrantee[]>> AddFlowsPermissionsAsync(
            Guid projectId,
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult<IGrantee[]>> AddMetricsPermissionsAsync(
            Guid projectId,
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult<IGrantee[]>> AddTablesPermissionsAsync(
            Guid projectId,
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult<IGrantee[]>> AddDataRolesPermissionsAsync(
            Guid projectId,
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult<IGrantee[]>> AddLensesPermissionsAsync(
            Guid projectId,
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);


        /// <summary>
        /// The delete methods mirror the add methods but return a bare IResult that carries no
        /// value.
        /// </summary>
        Task<IResult> DeletePermissionsAsync(
            Guid projectId, 
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult> DeleteDatasourcePermissionsAsync(
            Guid projectId, 
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult> DeleteWorkbookPermissionsAsync(
            Guid projectId, 
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult> DeleteFlowsPermissionsAsync(
            Guid projectId, 
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult> DeleteMetricsPermissionsAsync(
            Guid projectId, 
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult> DeleteTablesPermissionsAsync(
            Guid projectId, 
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult> DeleteDataRolesPermissionsAsync(
            Guid projectId, 
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);

        Task<IResult> DeleteLensesPermissionsAsync(
            Guid projectId, 
            System.Collections.Generic.IEnumerable<IGrantee> grantees, 
            CancellationToken cancel);
    }
}

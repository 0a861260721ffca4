/*
 * Wraps the project operations of a site-scoped REST API: creating, reading, listing, deleting
 * projects, and reading, adding and removing permissions on a project and its default permissions
 * per content type. Each public method first checks through VerifyFeature that the connected
 * server supports the operation, and returns a failed result without sending anything if it does
 * not. Otherwise it fills a SiteRequestBuilder for CurrentSite and passes it to HttpClient, then
 * unwraps the typed response with Transform. All permission calls share one URL scheme, built by
 * MakeProjectEndpoint from a private PermissionsType value chosen by thin public wrappers.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Features; 
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;
using static Seldavex.PowerTools.Server.Rest.Serialization.Users;
using Seldavex.PowerTools.Server.Rest.Serialization;
using static Seldavex.PowerTools.Server.Rest.Serialization.Projects;
using static Seldavex.PowerTools.Server.Rest.Serialization.Permissions;

namespace Seldavex.PowerTools.Server.Rest.Endpoints;
internal class ProjectsEndpoint : RestApiSiteEndpoint, IProjectsEndpoint
{
	/// <summary>
	/// Root path segment; every request URL in this class starts with "/" followed by this value.
	/// </summary>
	private const string ENDPOINT = "projects"; 

	/// <summary>
	/// Holds no state of its own; the connections and HTTP client are passed to the base class,
	/// which supplies CurrentSite, ServerConnection and HttpClient.
	/// </summary>
	internal ProjectsEndpoint(IRestApiConnection serverConnection, IRestApiSiteConnection siteConnection, IRestHttpClient httpClient) : base(serverConnection, siteConnection, httpClient) { }

	/// <summary>
	/// Public entry point; it never publishes samples, so it only needs the CreateProject feature.
	/// </summary>
	public Task<IResult<IProject>> CreateAsync(Guid? parentProjectId, string name, string description, ProjectContentPermissions? contentPermissions, CancellationToken cancel)
	{
		return CreateAsync(parentProjectId, name, description, contentPermissions, false, cancel);
	}

	/// <summary>
	/// Checks CreateProject first, then PublishSamples only when samples are requested, so a plain
	/// create works on servers without the sample feature.
	/// </summary>
	internal async Task<IResult<IProject>> CreateAsync(Guid? parentProjectId, string name, string description, ProjectContentPermissions? contentPermissions, bool publishSamples, CancellationToken cancel)
	{
		if (!VerifyFeature<ProjectFeatures, IProject>(x => x.Projects, ProjectFeatures.CreateProject, out IResult<IProject> failure))
			return failure;
		if (publishSamples && !VerifyFeature<ProjectFeatures, IProject>(x => x.Projects, ProjectFeatures.PublishSamples, out failure))
			return failure;

		// A missing parent becomes Guid.Empty and missing content permissions become None, so the
		// request body always carries both fields.
		Projects.CreateRequest _fr = new Projects.CreateRequest
		{
			Project = new Projects.CreateRequest.ProjectType
			{
				ParentProjectId = parentProjectId ?? Guid.Empty,
				Name = name,
				Description = description,
				ContentPermissions = contentPermissions ?? ProjectContentPermissions.None
			}
		};

		// The options object exists only when publishSamples is true; otherwise null is passed to
		// QueryStringBuilder, so no PublishSamples value is built for it.
		var options = publishSamples ? new { PublishSamples = publishSamples } : null;

		// Unlike most calls here, this builder names RequestTimeoutCategory.Default explicitly.
		SiteRequestBuilder builder = new(CurrentSite,RequestTimeoutCategory.Default)
		{
			Method = HttpMethod.Post,
			Endpoint = $"/{ENDPOINT}",
			Content = _fr,
			Query = new QueryStringBuilder(options)
		};
 
		// Awaits the POST and maps the ProjectResponse to its Project, keeping the failure of the
		// result if the request failed.
		return (await HttpClient.ExecuteSiteRequestAsync<ProjectResponse>(builder,cancel).ConfigureAwait(false)).Transform(x=>x.Project);
	}


	/// <summary>
	/// Not async: an unsupported feature yields an already completed task, and otherwise the
	/// client's task is returned directly without awaiting.
	/// </summary>
	public Task<IResult> DeleteAsync(Guid projectId, CancellationToken cancel)
	{
		if(!VerifyFeature<ProjectFeatures>(x=>x.Projects, ProjectFeatures.DeleteProject, out Exception failure))
			return Task.FromResult<IResult>(Result.FromException(failure));
		
		SiteRequestBuilder builder = new(CurrentSite)
		{
			Method = HttpMethod.Delete,
			Endpoint = $"/{ENDPOINT}/{projectId.ToUrlSegment()}",
		};

		return HttpClient.ExecuteSiteRequestAsync(builder,cancel);
	}


	/// <summary>
	/// Requires the UpdateProject feature and sends a PUT whose XML body holds an empty project
	/// element, then returns the project from the response.
	/// </summary>
	public async Task<IResult<IProject>> GetAsync(Guid projectId, CancellationToken cancel)
	{
		if (!VerifyFeature<ProjectFeatures>(x => x.Projects, ProjectFeatures.UpdateProject, out Exception failure))
			return Result<IProject>.FromException(failure);

		SiteRequestBuilder request = new(CurrentSite)
		{
			Method = HttpMethod.Put,
			Endpoint = $"/{ENDPOINT}/{projectId.ToUrlSegment()}",
			Content = new StringContent(@"<tsRequest><project /></tsRequest>", Encoding.UTF8, "application/xml")
		};

		return (await HttpClient.ExecuteSiteRequestAsync<ProjectResponse>(request, cancel).ConfigureAwait(false)).Transform(x => x.Project);
	}

	/// <summary>
	/// Checks QueryProjects once up front, then lets Pager call ListPageAsync for each page with
	/// that page's paging options and cancellation token, collecting all items into one array.
	/// </summary>
	public Task<IResult<IProject[]>> ListAllPagesAsync(CancellationToken cancel, ProjectsSorter? sortBy = null, ProjectsFilter? filter = null, int pageSize = TableauServerConnectionOptions.DefaultPageSize)
	{
		if (!VerifyFeature<ProjectFeatures, IProject[]>(x => x.Projects, ProjectFeatures.QueryProjects, out var fail)) 
			return Task.FromResult(fail);

		return Pager.GetAllAsync<IProject>(pageSize, (pageCancel,paging) => ListPageAsync(pageCancel,sortBy, filter, paging), cancel);
	}

	/// <summary>
	/// Fetches a single page; a null paging value is passed on to the client as is.
	/// </summary>
	public Task<IPagedResult<IProject>> ListPageAsync(CancellationToken cancel, ProjectsSorter? sortBy = null, ProjectsFilter? filter = null, IPagingOptions? paging = null)
	{
		if (!VerifyFeature<ProjectFeatures>(x => x.Projects, ProjectFeatures.QueryProjects, out var exception))
			return Task.FromResult(PagedResult<IProject>.FromException(exception));

		SiteRequestBuilder builder = new(CurrentSite)
		{
			Method = HttpMethod.Get,
			Endpoint = $"/{ENDPOINT}"
		};

		// With no sorter given, the default sort is always applied, so every listing request
		// carries a sort expression.
		sortBy ??= ProjectsSorter.Default();
		builder.Query.AddOrUpdate(sortBy.BuildSortExpression(ServerConnection));

		// A filter is optional; without one the query holds only the sort expression.
		if (filter is not null) 
			builder.Query.AddOrUpdate(filter.BuildFilterExpression(ServerConnection));

		// The selector pulls the project array out of the ProjectsResponse for each page.
		return HttpClient.ExecuteSiteRequestAsync<ProjectsResponse, IProject>(builder, paging, x => x.Projects.Project, cancel);
	}

	/// <summary>
	/// Each of the following wrappers only picks the PermissionsType; the shared private method
	/// does the feature check and request.
	/// </summary>
	public Task<IResult<IPermissions>> GetPermissionsAsync(Guid projectId, CancellationToken cancel)
	{
		return GetPermissionsAsync(projectId, PermissionsType.Project, cancel);
	}

	public Task<IResult<IPermissions>> GetDataSourcePermissionsAsync(Guid projectId, CancellationToken cancel)
	{
		return GetPermissionsAsync(projectId, PermissionsType.DataSource, cancel);
	}

	public Task<IResult<IPermissions>> GetWorkbookPermissionsAsync(Guid projectId, CancellationToken cancel)
	{
		return GetPermissionsAsync(projectId,PermissionsType.Workbook, cancel);
	}

	public Task<IResult<IPermissions>> GetFlowsPermissionsAsync(Guid projectId, CancellationToken cancel)
	{
		return GetPermissionsAsync(projectId, PermissionsType.Flows, cancel);
	}

	public Task<IResult<IPermissions>> GetMetricsPermissionsAsync(Guid projectId, CancellationToken cancel)
	{
		return GetPermissionsAsync(projectId, PermissionsType.Metrics, cancel);
	}

	public Task<IResult<IPermissions>> GetTablesPermissionsAsync(Guid projectId, CancellationToken cancel)
	{
		return GetPermissionsAsync(projectId, PermissionsType.Tables, cancel);
	}

	public Task<IResult<IPermissions>> GetDataRolesPermissionsAsync(Guid projectId, CancellationToken cancel)
	{
		return GetPermissionsAsync(projectId, PermissionsType.DataRoles, cancel);
	}

	public Task<IResult<IPermissions>> GetLensesPermissionsAsync(Guid projectId, CancellationToken cancel)
	{
		return GetPermissionsAsync(projectId, PermissionsType.Lenses, cancel);
	}

	/// <summary>
	/// Selects which permissions URL MakeProjectEndpoint builds: Project targets the project's own
	/// permissions, the rest its default permissions for one content type.
	/// </summary>
	private enum PermissionsType
	{
		Project, DataSource, Flows, Metrics, Tables, Workbook, DataRoles, Lenses
	}

	/// <summary>
	/// For example, Workbook gives "/projects/&lt;id segment&gt;/default-permissions/workbooks" and
	/// Project gives "/projects/&lt;id segment&gt;/permissions"; a value outside the listed cases
	/// leaves just the project path.
	/// </summary>
	private string MakeProjectEndpoint(Guid projectId, PermissionsType type)
	{
		string endpoint = $"/{ENDPOINT}/{projectId.ToUrlSegment()}";

		switch (type)
		{
			case PermissionsType.Project: endpoint += "/permissions"; break;
			case PermissionsType.DataSource: endpoint += "/default-permissions/datasources"; break;
			case PermissionsType.Workbook: endpoint += "/default-permissions/workbooks"; break;
			case PermissionsType.Flows: endpoint += "/default-permissions/flows"; break;
			case PermissionsType.Tables: endpoint += "/default-permissions/tables"; break;
			case PermissionsType.Metrics: endpoint += "/default-permissions/metrics"; break;
			case PermissionsType.Lenses: endpoint += "/default-permissions/lenses"; break;
			case PermissionsType.DataRoles: endpoint += "/default-permissions/dataroles"; break;
		}

		return endpoint;
	}

	/// <summary>
	/// Needs QueryProjectPermissions; the same method serves project and default permissions,
	/// differing only in the URL.
	/// </summary>
	private async Task<IResult<IPermissions>> GetPermissionsAsync(Guid projectId, ProjectsEndpoint.PermissionsType type, CancellationToken cancel)
	{
		if (!VerifyFeature<ProjectFeatures,IPermissions>(x => x.Projects, ProjectFeatures.QueryProjectPermissions, out var fail))
			return fail;

		string endpoint = MakeProjectEndpoint(projectId, type);

		SiteRequestBuilder builder = new(CurrentSite)
		{
			Method = HttpMethod.Get,
			Endpoint = endpoint
		};

		// The response object itself is cast to IPermissions rather than a nested member being
		// taken from it.
		return (await HttpClient.ExecuteSiteRequestAsync<PermissionsResponse>(builder, cancel).ConfigureAwait(false)).Transform(x=>(IPermissions)x);
	}

	/// <summary>
	/// Add wrappers, one per PermissionsType, all delegating to the private AddPermissionsAsync
	/// below.
	/// </summary>
	public Task<IResult<IGrantee[]>> AddPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return AddPermissionsAsync(projectId, grantees, PermissionsType.Project, cancel);
	}

	public Task<IResult<IGrantee[]>> AddDatasourcePermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return AddPermissionsAsync(projectId, grantees, PermissionsType.DataSource, cancel);
	}

	public Task<IResult<IGrantee[]>> AddWorkbookPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return AddPermissionsAsync(projectId, grantees, PermissionsType.Workbook, cancel);
	}

	public Task<IResult<IGrantee[]>> AddFlowsPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return AddPermissionsAsync(projectId, grantees, PermissionsType.Flows, cancel);
	}

	public Task<IResult<IGrantee[]>> AddMetricsPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return AddPermissionsAsync(projectId, grantees, PermissionsType.Metrics, cancel);
	}

	public Task<IResult<IGrantee[]>> AddTablesPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return AddPermissionsAsync(projectId, grantees, PermissionsType.Tables, cancel);
	}

	public Task<IResult<IGrantee[]>> AddDataRolesPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return AddPermissionsAsync(projectId, grantees, PermissionsType.DataRoles, cancel);
	}

	public Task<IResult<IGrantee[]>> AddLensesPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return AddPermissionsAsync(projectId, grantees, PermissionsType.Lenses, cancel);
	}

	/// <summary>
	/// Delete wrappers, one per PermissionsType, all delegating to the private
	/// DeletePermissionsAsync below.
	/// </summary>
	public Task<IResult> DeletePermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return DeletePermissionsAsync(projectId, grantees, PermissionsType.Project, cancel);
	}

	public Task<IResult> DeleteDatasourcePermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return DeletePermissionsAsync(projectId, grantees, PermissionsType.DataSource, cancel);
	}

	public Task<IResult> DeleteWorkbookPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return DeletePermissionsAsync(projectId, grantees, PermissionsType.Workbook, cancel);
	}

	public Task<IResult> DeleteFlowsPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return DeletePermissionsAsync(projectId, grantees, PermissionsType.Flows, cancel);
	}

	public Task<IResult> DeleteMetricsPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return DeletePermissionsAsync(projectId, grantees, PermissionsType.Metrics, cancel);
	}

	public Task<IResult> DeleteTablesPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return DeletePermissionsAsync(projectId, grantees, PermissionsType.Tables, cancel);
	}

	public Task<IResult> DeleteDataRolesPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return DeletePermissionsAsync(projectId, grantees, PermissionsType.DataRoles, cancel);
	}

	public Task<IResult> DeleteLensesPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, CancellationToken cancel)
	{
		return DeletePermissionsAsync(projectId, grantees, PermissionsType.Lenses, cancel);
	}

	/// <summary>
	/// Sends one DELETE per capability of each grantee, one after another. An empty grantee list
	/// sends nothing and returns EmptySuccess.
	/// </summary>
	private async Task<IResult> DeletePermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, PermissionsType type, CancellationToken cancel)
	{
		string endpoint = MakeProjectEndpoint(projectId, type);

		foreach (IGrantee grantee in grantees)
		{
			// Example: a group grantee with capabilities Read allowed and Write denied gives two
			// requests, ending in "/groups/<id>/Read/Allow" and "/groups/<id>/Write/Deny".
			string groupOrUser = grantee.IsGroup ? "groups" : "users";
			foreach (ICapability capability in grantee.Capabilities)
			{
				string allowOrDeny = capability.IsAllowed ? "Allow" : "Deny";

				string revokeEndpoint = $"{endpoint}/{groupOrUser}/{grantee.UserOrGroupId}/{capability.Name}/{allowOrDeny}";

				SiteRequestBuilder builder = new(CurrentSite,RequestTimeoutCategory.Default)		
				{
					Method = HttpMethod.Delete,
					Endpoint = revokeEndpoint
				};

				IResult result = await HttpClient.ExecuteSiteRequestAsync(builder,cancel).ConfigureAwait(false);
				// Stops at the first failed request and returns its result; removals already sent
				// before it stay in effect.
				if(!result.Success)
					return result;
			}
		}


		return Result.EmptySuccess;
	}

	/// <summary>
	/// Unlike deletion, all grantees go into one PUT body built by
	/// CreateAddProjectPermissionsRequest, and the grantees echoed in the response are returned.
	/// </summary>
	private async Task<IResult<IGrantee[]>> AddPermissionsAsync(Guid projectId, IEnumerable<IGrantee> grantees, PermissionsType type, CancellationToken cancel)
	{
		string endpoint = MakeProjectEndpoint(projectId, type);

		AddPermissionsRequest content = grantees.CreateAddProjectPermissionsRequest(projectId);
		
		SiteRequestBuilder builder = new(CurrentSite)
		{
			Method = HttpMethod.Put,
			Endpoint = endpoint,
			Content = content
		};

		return (await HttpClient.ExecuteSiteRequestAsync<AddPermissionsResponse>(builder, cancel).ConfigureAwait(false)).Transform(x => x.Permissions.Grantees);
	}
}

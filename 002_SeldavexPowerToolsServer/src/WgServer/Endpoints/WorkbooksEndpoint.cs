/*
 * Talks to the server's workbook API for one site connection. It fetches a single workbook or
 * pages of workbooks, reads a workbook's permissions and thumbnail user, publishes workbook files
 * and queues extract refreshes. The reads build a GET request, most with format=xml against the
 * site's workbook URL, and turn the typed response into an interface result. Both publish routes
 * go through DoPublishAsync, which checks the options and passes the stream to the connection's
 * publisher with two callbacks: one builds the upload-session payload and one builds the final
 * multipart form. Each refresh overload supplies a lambda that writes the workbook identifier into
 * a shared form built by RefreshExtractsAsync.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Encryption;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest;
using Seldavex.PowerTools.Server.Utility;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces.Keychains;
using Seldavex.PowerTools.Server.WgServer.Serialization;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Permissions;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Workbooks;

namespace Seldavex.PowerTools.Server.WgServer.Endpoints
{
	/// <summary>
	/// SiteConnection, AuthInfo and HttpClient come from the base class, and most requests below
	/// take their URL from AuthInfo.Api.
	/// </summary>
	internal class WorkbooksEndpoint : WgServerApiSiteEndpoint, IWorkbooksEndpoint
	{
		#region Fields

		/// <summary>
		/// Taken from the constructor's connection with an as cast, so it is null when that
		/// connection does not implement IWgServerPublisher. Every publish call goes through it.
		/// </summary>
		private readonly IWgServerPublisher _publisher;

		#endregion Fields

		#region Constructors

		internal WorkbooksEndpoint(IWgServerApiSiteConnection connection, IWgServerHttpClient httpClient) : base(connection, httpClient)
		{
			_publisher = connection as IWgServerPublisher;
		}

		#endregion Constructors

		#region Public Methods

		public async Task<IResult<IWorkbook>> GetAsync(string contentUrl, CancellationToken cancel)
		{
			// Rejected before encoding, so an empty name never produces a request to the workbooks
			// URL with only a trailing slash.
			if (String.IsNullOrEmpty(contentUrl))
			{
				throw new ArgumentNullOrEmptyException(nameof(contentUrl));
			}

			var queryValues = new { format = "xml" };
			//HTTP Encode contentUrl since it is part of the endpoint and could contain special characters
			contentUrl = SeldavexServerUrlHelper.UrlEncodeWorkbookName(contentUrl);
			// The encoded name is appended as one path segment after the site's workbooks URL. The
			// response is deserialized as the concrete Workbook and then exposed as IWorkbook.
			var request = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
			{
				Method = HttpMethod.Get,
				Endpoint = AuthInfo.Api.WorkbooksUrl.Url + "/" + contentUrl,
				Query = new QueryStringBuilder(queryValues)
			};

			IResult<Workbook> result = await HttpClient.ExecuteRequestAsync<Workbook>(request, cancel).ConfigureAwait(false);
			return result.Transform<IWorkbook>(x => x);
		}		
		
		public async Task<IResult<IWorkbook[]>> ListAllPagesAsync( CancellationToken cancel)
		{
			// Hands ListPageAsync to Pager.GetAllAsync, which drives it page by page and combines
			// the workbooks into a single array result.
			return await Pager.GetAllAsync(ListPageAsync, cancel);
		}

		public Task<IPagedResult<IWorkbook>> ListPageAsync(CancellationToken cancel, IPagingOptions paging = null)
		{
			var queryValues = new { format = "xml" };
			// A null workbooks URL falls back to an empty endpoint instead of throwing here.
			// Paging may be null and is passed unchanged to ExecutePagedRequestAsync. The items of
			// each page are read from WorkbooksRepsonse.Workbooks.
			var request = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
			{
				Method = HttpMethod.Get,
				Endpoint = AuthInfo.Api.WorkbooksUrl.Url ?? "",
				Query = new QueryStringBuilder(queryValues)
			};

			return HttpClient.ExecutePagedRequestAsync<WorkbooksRepsonse, IWorkbook>(
						 request,
						 paging,
						 x => x.Workbooks,
						 cancel);
		}

		public async Task<IResult<Impersonation>> GetThumbnailUserAsync(string contentUrl, CancellationToken cancel)
		{
			//HTTP Encode contentUrl since it is part of the endpoint and could contain special characters
			contentUrl = SeldavexServerUrlHelper.UrlEncodeWorkbookName(contentUrl);

			// Unlike the site-scoped calls, this uses a fixed path and a plain RequestBuilder,
			// with no site connection and no format query.
			string contentEndpoint = "/vizportal/api/clientxml/workbook/permissions/" + contentUrl;

			var request = new RequestBuilder(RequestTimeoutCategory.Default)
			{
				Method = HttpMethod.Get,
				Endpoint = contentEndpoint
			};

			IResult<WorkbookPermissionsResponse> result = await HttpClient.ExecuteRequestAsync<WorkbookPermissionsResponse>(request, cancel).ConfigureAwait(false);
			// The cast to the interface picks out its ThumbnailUser member as the result.
			return result.Transform<Impersonation>(x => ((IWorkbookPermissionsResponse)x).ThumbnailUser);
		}

		public async Task<IResult<IWorkbookPermissionsResponse>> Permissions(string contentUrl, CancellationToken cancel)
		{
			//HTTP Encode contentUrl since it is part of the endpoint and could contain special characters
			contentUrl = SeldavexServerUrlHelper.UrlEncodeWorkbookName(contentUrl);

			// This is the same request as GetThumbnailUserAsync; only the projection differs,
			// returning the whole permissions response.
			string contentEndpoint = "/vizportal/api/clientxml/workbook/permissions/" + contentUrl;

			var request = new RequestBuilder(RequestTimeoutCategory.Default)
			{
				Method = HttpMethod.Get,
				Endpoint = contentEndpoint
			};

			IResult<WorkbookPermissionsResponse> result = await HttpClient.ExecuteRequestAsync<WorkbookPermissionsResponse>(request, cancel).ConfigureAwait(false);
			return result.Transform<IWorkbookPermissionsResponse>(x => x);
		}

		public async Task<IResult<IWorkbook>> ContentMigrationPublishAsync(string filePath, WorkbookPublishOptions options, Guid contentToken, CancellationToken cancel)
		{
			// Checked first, so a missing file throws FileNotFoundException carrying the path
			// instead of failing inside the FileStream constructor.
			if (!File.Exists(filePath))
			{
				throw new FileNotFoundException("The workbook file does not exist", filePath);
			}

			// The file stream stays open until the awaited publish finishes, and it is disposed on
			// return or on exception.
			using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				return await ContentMigrationPublishAsync(fileStream, options, contentToken, cancel).ConfigureAwait(false);
			}
		}

		public async Task<IResult<IWorkbook>> ContentMigrationPublishAsync(Stream stream, WorkbookPublishOptions options, Guid contentToken, CancellationToken cancel)
		{
			// Passes the caller's content token and the content-migration create URL.
			// finishPublish adds content_token only when the token is not Guid.Empty.
			return await DoPublishAsync(stream, options, contentToken, AuthInfo.Api.ContentMigrationCreateWorkbooksUrl.Url, cancel);
		}

		public async Task<IResult<IWorkbook>> PublishAsync(string filePath, WorkbookPublishOptions options, CancellationToken cancel)
		{
			if (!File.Exists(filePath))
			{
				throw new FileNotFoundException("The workbook file does not exist", filePath);
			}

			using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				return await PublishAsync(stream, options, cancel);
			}
		}

		public async Task<IResult<IWorkbook>> PublishAsync(Stream stream, WorkbookPublishOptions options, CancellationToken cancel)
		{
			// Guid.Empty here means that no content_token field is sent.
			return await DoPublishAsync(stream, options, Guid.Empty, AuthInfo.Api.CreateWorkbooksUrl.Url, cancel);
		}

		/// <summary>
		/// Initiates an asynchronous refresh (ie job) for a workbook's extracts.
		/// </summary>
		/// <param name="contentUrl">The url to the resource</param>
		/// <param name="type">The type of refresh, ie Full or Incremental.</param>
		/// <param name="cancel">The CancellationToken.</param>
		public Task<IResult<IRefreshExtractsResponse>> RefreshExtractsByUrlAsync(string contentUrl, ExtractRefreshType type, CancellationToken cancel)
		{
			if (String.IsNullOrEmpty(contentUrl))
			{
				throw new ArgumentNullOrEmptyException(nameof(contentUrl));
			}

			// For this overload the workbook is identified only by its url form field.
			return RefreshExtractsAsync(form =>
			{
				form.AddContent("url", contentUrl);
			}, type, cancel);
		}

		/// <summary>
		/// Initiates an asynchronous refresh (ie job) for a workbook's extracts.
		/// </summary>
		/// <param name="projectName">Name of the project, NOT path or parent path.</param>
		/// <param name="workbookName">Name of the workbook.</param>
		/// <param name="type">The type of refresh, ie Full or Incremental.</param>
		/// <param name="cancel">The CancellationToken.</param>
		public Task<IResult<IRefreshExtractsResponse>> RefreshExtractsByNameAsync(string projectName, string workbookName, ExtractRefreshType type, CancellationToken cancel)
		{
			Guard.AgainstNullOrEmpty(projectName, nameof(projectName));

			// Wraps a bare project name as a ProjectPath and delegates to the path overload, which
			// checks the workbook name.
			return RefreshExtractsByNameAsync(ProjectPath.FromProjectName(projectName), workbookName, type, cancel);
		}

		/// <summary>
		/// Initiates an asynchronous refresh (ie job) for a workbook's extracts.
		/// </summary>
		/// <param name="projectPath">The project in which the workbook lives, including parent project(s).</param>
		/// <param name="workbookName">Name of the workbook, not the path or parent path</param>
		/// <param name="type">The type of refresh, ie Full or Incremental.</param>
		/// <param name="cancel">The CancellationToken.</param>
		public Task<IResult<IRefreshExtractsResponse>> RefreshExtractsByNameAsync(ProjectPath projectPath, string workbookName, ExtractRefreshType type, CancellationToken cancel)
		{
			Guard.AgainstNull(projectPath, nameof(projectPath));
			Guard.AgainstNullOrEmpty(workbookName, nameof(workbookName));

			return RefreshExtractsAsync(form =>
			{
				form = form
					.AddContent("name", workbookName)
					.AddContent("project", projectPath.ProjectName());

				// A top-level project sends only name and project. A nested project also sends its
				// parent path as parent_project_path.
				if (!projectPath.IsTopLevelProject())
				{
					form = form.AddContent("parent_project_path", projectPath.ApiParentPath());
				}
			}, type, cancel);
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Used by both publish routes. options.Name must not be blank, and options.Project must be
		/// set with an Id above zero; each violation throws before any upload starts.
		/// </summary>
		private async Task<IResult<IWorkbook>> DoPublishAsync(Stream stream, WorkbookPublishOptions options, Guid contentToken, string publishUrl, CancellationToken cancel)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(nameof(stream));
			}
			if (options == null)
			{
				throw new ArgumentNullException(nameof(options));
			}
			if (String.IsNullOrWhiteSpace(options.Name))
			{
				throw new ArgumentNullOrWhiteSpaceException("options.Name");
			}
			if (options.Project == null)
			{
				throw new ArgumentNullException("options.Project");
			}
			Guard.AgainstNumbersLessThanOrEqualToZero(options.Project.Id, "options.Project.Id");

			// Given an upload session id, this produces an anonymous object whose only property is
			// uploadSessionId. The publisher decides when to call it.
			Func<string, object> serializer = uploadSessionId =>
			{
				return new { uploadSessionId };
			};

			// Builds the final multipart form from the key info and auth info the publisher
			// supplies. Both are required because the form carries authInfo's authenticity token
			// and keyInfo's key id.
			Func<KeyInfo, IAuthInfo, object> finishPublish = (KeyInfo keyInfo, IAuthInfo authInfo) =>
			{
				if (keyInfo == null)
				{
					throw new ArgumentNullException(nameof(keyInfo));
				}
				if (authInfo == null)
				{
					throw new ArgumentNullException(nameof(authInfo));
				}

				// Each tag has its surrounding double quotes trimmed and is then wrapped in quotes
				// again before joining. For example, tags x and "y z" become "x","y z". An empty
				// or null tag list sends no tags field.
				var tags = options.Tags?.Any() == true ? String.Join(",", options.Tags.Select(t => $"\"{t.Trim('"')}\"")) : null;

				// The boundary is a fresh GUID without hyphens. A three-argument AddContent adds
				// its field only when the last argument is true. So compute_metadata is sent only
				// when there is no view metadata, description only when it is non-empty, and
				// tabs_allowed only when ShowTabs is true. no-overwrite is the inverse of
				// Overwrite.
				MultipartFormDataContent content = new MultipartFormDataContent(Guid.NewGuid().ToString("N"))
					.AddContent("authenticity_token", authInfo.AuthenticityToken)
					.AddContent("key_id", keyInfo.KeyId)
					.AddContent("compute_metadata", true, options.ViewMetadata.IsNullOrEmpty())
					// Conditionally add content
					.AddContent("description", options.Description, !String.IsNullOrEmpty(options.Description))
					.AddContent("discard_keychain", options.DiscardKeychain)
					.AddContent("include-files", true)
					.AddContent("name", options.Name)
					.AddContent("no-overwrite", !options.Overwrite)
					.AddContent("project", options.Project.Id)
					.AddContent("tabs_allowed", options.ShowTabs, options.ShowTabs)
					.AddContent("tags", tags, tags != null);

				// Content Migration specific
				if (contentToken != Guid.Empty)
				{
					content.AddContent("content_token", contentToken.ToString());
				}

				if (options.Impersonation != null)
				{
					// Only the field that matches the impersonation type is sent, and both carry
					// the same Name. A type that is neither Group nor User adds nothing.
					content.AddContent("impersonate_groupname", options.Impersonation.Name, options.Impersonation.Type == ImpersonationType.Group);
					content.AddContent("impersonate_username", options.Impersonation.Name, options.Impersonation.Type == ImpersonationType.User);
				}

				// The keychain, view metadata and permissions parts are appended only when their
				// options are present. The keychain is encrypted with the same keyInfo whose
				// key_id is already in the form.
				if (!options.Keychain.IsNullOrEmpty())
				{
					AddKeychain(content, options, keyInfo);
				}
				if (!options.ViewMetadata.IsNullOrEmpty())
				{
					AddViewMetadata(content, options);
				}
				if (options.Grantees != null)
				{
					AddPermissions(content, options);
				}
				return content;
			};

			IResult<Workbook> result = await _publisher.PublishAsync<Workbook>(stream, publishUrl, finishPublish, serializer, options.Progress, cancel).ConfigureAwait(false);
			// A successful publish that returns no body is turned into a failed result with
			// NotFound, so callers never get a success with null data.
			if (result.Success && result.Data == null)
			{
				return Result<IWorkbook>.FromException(new Exception("No data returned"), System.Net.HttpStatusCode.NotFound);
			}
			return result.Transform<IWorkbook>(x => x);
		}

		private async Task<IResult<IRefreshExtractsResponse>> RefreshExtractsAsync(Action<MultipartFormDataContent> addIdentifierToForm, ExtractRefreshType type, CancellationToken cancel)
		{
			if (addIdentifierToForm == null)
			{
				throw new ArgumentNullException(nameof(addIdentifierToForm));
			}

			// The token must already be on the site connection. Without it the method throws
			// before any form is built.
			string token = SiteConnection?.AuthInfo?.AuthenticityToken;
			if (String.IsNullOrEmpty(token))
			{
				throw new InvalidOperationException("AuthenticityToken is null or empty");
			}

			// These base fields are common to every refresh: English language, an XML response,
			// the authenticity token and an asynchronous job request.
			MultipartFormDataContent content = new MultipartFormDataContent(Guid.NewGuid().ToString("N"))
				.AddContent("language", "en")
				.AddContent("format", "xml")
				.AddContent("authenticity_token", token)
				.AddContent("synchronous", "false");

			// The caller's lambda adds the workbook identifier fields after the base fields.
			addIdentifierToForm(content);

			// A full refresh adds nothing, and an incremental refresh adds incremental=true. Any
			// other value throws ArgumentException before the request is sent.
			switch (type)
			{
				case ExtractRefreshType.FullRefresh: break;
				case ExtractRefreshType.IncrementalRefresh: content.AddContent("incremental", true); break;
				default: throw new ArgumentException($"{nameof(ExtractRefreshType)} not supported.\nType: {type}", nameof(type));
			}

			var request = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
			{
				Method = HttpMethod.Post,
				Endpoint = AuthInfo.Api.RefreshWorkbookExtractUrl.Url,
				Content = content
			};
			IResult<JobStatus> jobScheduledResult = await HttpClient.ExecuteRequestAsync<JobStatus>(request, cancel);

			// There are three outcomes. A scheduled job is returned with its JobStatus. A
			// SeldavexServerException whose Detail contains the marker checked below is reported
			// as a success of type DuplicateJobAlreadyQueued with no job. Any other failure is
			// passed on with null data. A null exception or Detail makes the comparison false, so
			// it falls to the last branch.
			if (jobScheduledResult.Success)
			{
				return Result<IRefreshExtractsResponse>.FromSuccessData(new RefreshExtractsResponse(RefreshExtractsResponseType.JobScheduled, jobScheduledResult.Data));
			}
			else if ((jobScheduledResult.Exception as SeldavexServerException)?.Detail?.IndexOf("=80031", StringComparison.OrdinalIgnoreCase) > -1)
			{
				return Result<IRefreshExtractsResponse>.FromSuccessData(new RefreshExtractsResponse(RefreshExtractsResponseType.DuplicateJobAlreadyQueued, null));
			}
			else
			{
				return jobScheduledResult.Transform<IRefreshExtractsResponse>(job => null);
			}

		}

		/// <summary>
		/// Serializes the grantees as permissions XML and attaches it as an octet-stream file part
		/// named permissions. Any exception while building the part is written to the console, and
		/// the form continues without it.
		/// </summary>
		private void AddPermissions(MultipartFormDataContent content, WorkbookPublishOptions options)
		{
			if (content == null)
			{
				throw new ArgumentNullException(nameof(content));
			}

			if (options == null)
			{
				throw new ArgumentNullException(nameof(options));
			}

			try
			{

				var strContent = new StringContent(new WorkbookPermissionsResponse.WorkbookPermissions(options.Grantees).ToXml());
				strContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
				strContent.Headers.ContentEncoding.Add("binary");
				content.Add(strContent, "permissions", "foo");
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
		}

		private void AddKeychain(MultipartFormDataContent content, WorkbookPublishOptions options, KeyInfo keyInfo)
		{
			if (content == null)
			{
				throw new ArgumentNullException(nameof(content));
			}
			if (options == null)
			{
				throw new ArgumentNullException(nameof(options));
			}
			if (options.Keychain == null)
			{
				throw new ArgumentNullException("optionsKeychain");
			}

			// When Encrypt returns no value, no keychain parts are added. Otherwise the encrypted
			// key goes in full_keychain_key, and the encrypted text goes as UTF-8 bytes in a
			// full_keychain octet-stream part.
			SymmetricResult? encryptionResult = options.Keychain.Encrypt(keyInfo);
			if (encryptionResult.HasValue)
			{
				content.AddContent("full_keychain_key", encryptionResult.Value.Key);

				var byteContent = new ByteArrayContent(Encoding.UTF8.GetBytes(encryptionResult.Value.Value));
				byteContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
				byteContent.Headers.ContentEncoding.Add("binary");
				content.Add(byteContent, "full_keychain", "foo");
			}
		}

		private void AddViewMetadata(MultipartFormDataContent content, WorkbookPublishOptions options)
		{
			if (content == null)
			{
				throw new ArgumentNullException(nameof(content));
			}
			if (options == null)
			{
				throw new ArgumentNullException(nameof(options));
			}
			if (options.ViewMetadata == null)
			{
				throw new ArgumentNullException("optionsViewMetadata");
			}

			// Field names carry the zero-based sheet index as a prefix, so the second view's title
			// is sent under sheet1_title.
			string getSheetKey(int sheetIndex, string key)
			{
				return $"sheet{sheetIndex}_{key}";
			}
			for (int i = 0; i < options.ViewMetadata.Length; i++)
			{
				IViewMetadata viewOption = options.ViewMetadata[i];
				content.AddContent(getSheetKey(i, "name"), viewOption.Name ?? String.Empty);
				// Null strings become empty fields, so every sheet sends the same set of keys.
				// Fields A and B are sent as A,B, and null fields are sent as an empty string.
				content.AddContent(getSheetKey(i, "fields"), String.Join(",", viewOption.Fields ?? new string[0]));
				content.AddContent(getSheetKey(i, "title"), viewOption.Title ?? String.Empty);
				content.AddContent(getSheetKey(i, "caption"), viewOption.Caption ?? String.Empty);
				content.AddContent(getSheetKey(i, "ds"), viewOption.DataSource ?? String.Empty);
				// The sheet type is sent as the lowercased name of the ViewType member.
				content.AddContent(getSheetKey(i, "sheettype"), Enum.GetName(typeof(ViewType), viewOption.ViewType).ToLower());

				// Each view's Thumbnail bytes are attached as an image/png file part under that
				// sheet's thumbnail key.
				var byteContent = new ByteArrayContent(viewOption.Thumbnail);
				byteContent.Headers.ContentType = new MediaTypeHeaderValue("image/png");
				byteContent.Headers.ContentEncoding.Add("binary");
				content.Add(byteContent, getSheetKey(i, "thumbnail"), "foo");
			}
		}

		#endregion Private Methods
	}
}

using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using static Seldavex.PowerTools.Server.Rest.Serialization.FileUpload;

namespace Seldavex.PowerTools.Server.Rest
{
    /// <summary>
    /// Implementation of the IPublisher interface for Seldavex Server.
    /// </summary>
    internal class Publisher : IPublisher
    {
        private const int MEGABYTE = 1048576;
        /// <summary>
        /// Each PUT carries at most half a megabyte (524288 bytes); a 1.2 MB stream goes up as
        /// three chunks.
        /// </summary>
        private const int UPLOAD_CHUNK_SIZE = MEGABYTE / 2;
        /// <summary>
        /// 64 MB
        /// </summary>
        private const int MAX_UPLOAD_CHUNK_SIZE = 64 * MEGABYTE;

        private readonly IRestHttpClient _httpClient;
        private readonly Guid _siteId;

        /// <summary>
        /// Creates an instance of the Publisher class.
        /// </summary>
        /// <param name="httpClient"><c>IRestHttpClient</c> for communicating with Seldavex Server.</param>
        /// <param name="siteId">Guid of the Seldavex Server site to publish the content to.</param>
        public Publisher(IRestHttpClient httpClient, Guid siteId)
        {
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            _siteId = siteId;
        }

        /// <summary>
        /// Creates an instance of the Publisher class.
        /// </summary>
        /// <param name="httpClient"><c>IRestHttpClient</c> for communicating with Seldavex Server.</param>
        /// <param name="site">Seldavex Server site to publish the content to.</param>
        public Publisher(IRestHttpClient httpClient, ISeldavexLocation site)
        {
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            if (site == null)
            {
                throw new ArgumentNullException(nameof(site));
            }
            _siteId = site.Id;
        }

        /// <summary>
        /// Publishes content to Seldavex Server.
        /// </summary>
        /// <param name="stream">Stream of the content to publish.</param>
        /// <param name="commitEndpoint">Endpoint to commit the published content once it has finished uploading.</param>
        /// <param name="commitContent">Content to be sent to the commit endpoint.</param>
        /// <param name="buildCommitQuery">Delegate for formatting the specified query string for the commit endpoint. Null can be passed
        /// if no query string is needed.</param>
        /// <param name="cancel">A <c>CancellationToken</c> to observe while waiting for the task to complete.</param>
        /// <typeparam name="T">Type of the response from the commit endpoint.</typeparam>
        /// <returns>An <c>IResult</c> object containing the published result.</returns>
        public async Task<IResult<T>> PublishAsync<T>(Stream stream, string commitEndpoint, object commitContent, Func<string, object> buildCommitQuery, CancellationToken cancel)
        {
            // Publishing runs in three stages: a POST opens an upload session, a PUT appends each
            // chunk, and a POST to commitEndpoint finishes the upload.
            const string uploadEndpoint = "/fileUploads";
            var requestBuilder = new SiteRequestBuilder(_siteId, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = uploadEndpoint
            };

            var initiateResult = await _httpClient.ExecuteSiteRequestAsync<FileUploadResponse>(requestBuilder, cancel).ConfigureAwait(false);
            if (!initiateResult.Success)
            {
                return new RestResult<T>(initiateResult, data: default);
            }

            var fileSize = stream.Length;
            var uploadSessionId = initiateResult.Data.FileUpload.UploadSessionId;
            // One boundary is shared by every chunk request and by the commit request.
            var boundary = Guid.NewGuid().ToString("N");

            long bytesRead = 0;
            while (bytesRead < fileSize)
            {
                // Example: with 1,200,000 bytes and 1,048,576 already sent, the last chunk is
                // 151,424 bytes.
                var chunkSize = Math.Min(UPLOAD_CHUNK_SIZE, Math.Min(fileSize, fileSize - bytesRead));
                var buffer = new byte[chunkSize];
                // The count returned by ReadAsync advances the loop, so a short read ends up in a
                // later iteration. Only the bytes actually read are sent.
                var read = await stream.ReadAsync(buffer, 0, (int)chunkSize).ConfigureAwait(false);
                if (read <= 0)
                {
                    break;
                }
                bytesRead += read;
                var multipartContent = new MultipartContent("mixed", boundary);
                // The request_payload part is sent empty for chunk uploads; only the commit
                // request carries XML in it.
                var stringContent = new StringContent(string.Empty);
                stringContent.Headers.TryAddWithoutValidation("Content-Disposition", "name=\"request_payload\"");
                stringContent.Headers.ContentType = new MediaTypeHeaderValue("text/xml");

                var byteArrayContent = new ByteArrayContent(buffer, 0, read);
                byteArrayContent.Headers.TryAddWithoutValidation("Content-Disposition", "name=\"seldavex_file\"; filename=\"FILE-NAME\"");
                byteArrayContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

                multipartContent.Add(stringContent);
                multipartContent.Add(byteArrayContent);

                var partialRequestBuilder = new SiteRequestBuilder(_siteId, RequestTimeoutCategory.Upload)
                {
                    Method = HttpMethod.Put,
                    Endpoint = $"{uploadEndpoint}/{uploadSessionId}",
                    Content = multipartContent
                };

                // Each chunk gets a retry through RetryHelper with the arguments 2 and one second.
                // The first failed chunk stops the publish and returns that failure as a result
                // without data.
                var partialResult = await RetryHelper.RetryAsync(
                    () => _httpClient.ExecuteSiteRequestAsync<FileUploadResponse>(partialRequestBuilder, cancel),
                    null,
                    2,
                    TimeSpan.FromSeconds(1),
                    cancel
                ).ConfigureAwait(false);

                if (!partialResult.Success)
                {
                    return new RestResult<T>(partialResult, data: default);
                }
            }

            // The upload session id is passed to buildCommitQuery so the commit query can point at
            // the uploaded file.
            var commitQueryString = buildCommitQuery?.Invoke(uploadSessionId);
            var commitMultipartContent = new MultipartContent("mixed", boundary);
            // The default headers are cleared and Content-Type is written out by hand with the
            // same boundary as the chunks.
            commitMultipartContent.Headers.Clear();
            commitMultipartContent.Headers.TryAddWithoutValidation("Content-Type", "multipart/mixed; boundary=" + boundary);
            var commitStringContent = new StringContent(commitContent.ToXml());

            commitStringContent.Headers.TryAddWithoutValidation("Content-Disposition", "name=\"request_payload\"");
            commitStringContent.Headers.ContentType = new MediaTypeHeaderValue("text/xml");
            commitMultipartContent.Add(commitStringContent);

            var commitBuilder = new SiteRequestBuilder(_siteId, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = commitEndpoint,
                Content = commitMultipartContent,
                Query = new QueryStringBuilder(commitQueryString)
            };

            // The commit uses its own RetryHelper arguments, 5 and two seconds, not the ones used
            // for chunks.
            return await RetryHelper.RetryAsync(
                () => _httpClient.ExecuteSiteRequestAsync<T>(commitBuilder, cancel),
                null,
                5,
                TimeSpan.FromSeconds(2),
                cancel
            ).ConfigureAwait(false);
        }
    }
}

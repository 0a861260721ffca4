/*
 * Sends HTTP requests to the server through a chain of delegating handlers and turns either the
 * result or an exception into a response object. The constructor builds the pipeline in this
 * order: logging, then token handling, then redirect handling, then the platform handler, which a
 * caller factory may wrap. It also connects the redirect and token handlers' callbacks to this
 * class's events. ExecuteRequestAsync waits on the request throttler, applies a per-category
 * timeout and buffers the whole body. DownloadAsync skips the throttler and streams the body to a
 * file in chunks. Both methods copy cookies between the shared container and the cookie jar around
 * each send, and both pass exceptions to the options' error hook.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Throttling;
using System.IO;
using Seldavex.PowerTools.Server.Internals.Http;

namespace Seldavex.PowerTools.Server
{
    internal abstract class BaseHttpClient : IHttpClient
    {
        protected readonly HttpClient HttpClient;
        protected readonly LoggingHandler LoggingHandler;
        protected readonly TokenHandler TokenHandler;
        protected readonly RedirectHandler RedirectHandler;
        private readonly IRequestThrottler _requestThrottler;
        private readonly ICookieJar _cookieJar;
        /// <summary>
        /// Size of the download read buffer: 30 * 1024 = 30720 bytes per read from the response
        /// stream.
        /// </summary>
        private const int DOWNLOAD_CHUNK_SIZE = 30 * (1 << 10); // 30 KB

        /// <summary>
        /// Both send methods resolve the built request against this URI. It is replaced when a
        /// redirect moves to a different scheme or authority.
        /// </summary>
        public Uri BaseUri { get; protected set; }
        public TableauServerConnectionOptions Options { get; }

        /// <summary>
        /// Every request through the platform handler shares this container. The cookie jar copies
        /// cookies into it before each send and reads them back out after.
        /// </summary>
        public CookieContainer HttpClientCookieContainer { get; private set; }

        public BaseHttpClient(Uri baseUrl, TableauServerConnectionOptions options)
        {
            _requestThrottler = new RequestThrottler(options);
            // Without an override a no-op jar is used, so the cookie copy calls before and after
            // each send still have a target.
            _cookieJar = options.CookieJarOverride == null ? new NoOpCookieJar() : options.CookieJarOverride;

            BaseUri = baseUrl ?? throw new ArgumentNullException(nameof(baseUrl));
            Options = options;

            HttpClientCookieContainer = new CookieContainer();

            // Automatic redirects are off so that RedirectHandler receives each redirect response
            // and can report authority changes.
            var innerHandler = new HttpClientHandler
            {
                AllowAutoRedirect = false, UseCookies = true, CookieContainer = HttpClientCookieContainer
            };

            // The callback can adjust the platform handler before any factory wraps it.
            options.CustomHttpClientHandlerConfigurationCallback?.Invoke(innerHandler);

            HttpMessageHandler msgHandler = innerHandler;

            // Wrap the message handler in the result of the message handler factory
            // if one is available.
            if (options.HttpHandlerFactory != null)
            {
                var result = options.HttpHandlerFactory(msgHandler);
                // A null result would leave the pipeline with no terminal handler, so construction
                // fails at once and the message names the factory type.
                if (result == null)
                {
                    throw new InvalidOperationException($"The {nameof(TableauServerConnectionOptions)}.{nameof(TableauServerConnectionOptions.HttpHandlerFactory)} " +
                                                        $"returned a null value. Factory must return a valid {nameof(HttpMessageHandler)} instance.\n" +
                                                        $"Factory type: {options.HttpHandlerFactory.GetType().FullName}");
                }

                msgHandler = result;
            }

            // The nesting builds the chain from outermost to innermost: LoggingHandler,
            // TokenHandler, RedirectHandler, then the possibly wrapped platform handler. The
            // assignments inside the nesting also set the protected handler fields.
            LoggingHandler = new LoggingHandler(
                                    TokenHandler = new TokenHandler(
                                                        RedirectHandler = new RedirectHandler(msgHandler,
                                                                                              options.Logger)),
                                                                                              Options.NetworkLogging,
                                                                                              options.Logger);

            // Handler callbacks are routed through the virtual On* methods, which derived classes
            // may override.
            RedirectHandler.BaseUrlUpdated = (newBaseUrl) =>
            {
                OnBaseUrlUpdated(newBaseUrl);
            };

            TokenHandler.SetAuthentication = (request) =>
            {
                OnSetAuthentication(request);
            };

            // TokenHandler receives OnReauthentication directly, so its boolean result reaches
            // TokenHandler unchanged.
            TokenHandler.Reauthenticate = OnReauthentication;

            HttpClient = new HttpClient(LoggingHandler)
            {
                // Don't use the HttpClient's timeout mechanism. We have our own to account for
                // the request throttling delay.
                Timeout = System.Threading.Timeout.InfiniteTimeSpan
            };
        }

        public event EventHandler<Uri>? BaseUrlUpdated;
        public event EventHandler<HttpRequestMessage>? SetAuthentication;
        public event EventHandler<ReauthenticationEventArgs>? Reauthenticate;

        /// <summary>
        /// BaseUri is updated before the event is raised, so subscribers and later request builds
        /// both see the new base.
        /// </summary>
        protected virtual void OnBaseUrlUpdated(Uri newBaseUrl)
        {
            BaseUri = newBaseUrl;
            BaseUrlUpdated?.Invoke(this, newBaseUrl);
        }

        protected virtual void OnSetAuthentication(HttpRequestMessage request)
        {
            SetAuthentication?.Invoke(this, request);
        }

        /// <summary>
        /// Cancel starts as true. With no subscribers the method therefore returns false, and it
        /// returns true only when a subscriber sets Cancel to false.
        /// </summary>
        protected virtual bool OnReauthentication(HttpResponseMessage response)
        {
            var reauthEventArgs = new ReauthenticationEventArgs(response, cancel: true);

            Reauthenticate?.Invoke(this, reauthEventArgs);

            return !reauthEventArgs.Cancel;
        }

        /// <summary>
        /// Steps run in a fixed order: build against the current BaseUri, wait on the throttler,
        /// then start the timeout. Time spent queued in the throttler is therefore not counted
        /// against the category timeout.
        /// </summary>
        public async Task<IResponse> ExecuteRequestAsync(IRequestBuilder builder,
            CancellationToken cancel)
        {
            try
            {
                cancel.ThrowIfCancellationRequested();

                var request = builder.Build(BaseUri);

                await _requestThrottler.WaitAsync(request, Timeout.InfiniteTimeSpan, cancel)
                                 .ConfigureAwait(false);

                // The inner try begins only after WaitAsync completes, so Release runs only for
                // requests the throttler admitted.
                try
                {
                    cancel.ThrowIfCancellationRequested();

                    // Execute the request within a cancellation token timeout.
                    // If this request is made as part of a rest call, the timeout is
                    // specific to the timeout category.
                    var options = Options;
                    using (var timeoutSource = new CancellationTokenSource(options.GetTimeout(builder.TimeoutCategory)))
                    using (var linkedCancel = CancellationTokenSource.CreateLinkedTokenSource(timeoutSource.Token,
                                                                                              cancel))
                    {
                        // From here on the token cancels on either caller cancellation or the
                        // category timeout.
                        cancel = linkedCancel.Token;

                        // Cookies are copied from the jar into the container before the send and
                        // back into the jar after it, so cookies set by the response reach the
                        // jar.
                        _cookieJar.ApplyCookiesFromCookieJar(HttpClientCookieContainer, request.RequestUri!);

                        var response = await this.HttpClient.SendAsync(request, cancel)
                                                            .ConfigureAwait(false);

                        // Not the best for performance, but we don't want to be passing an HttpResponseMessage
                        // around.
                        await response.Content.LoadIntoBufferAsync()
                                              .ConfigureAwait(false);

                        _cookieJar.AddCookiesToCookieJar(HttpClientCookieContainer, request.RequestUri!);

                        // A timeout that fires while the body is buffering is raised here, after
                        // the cookies have been saved.
                        cancel.ThrowIfCancellationRequested();

                        return new Response(response);
                    }
                }
                finally
                {
                    _requestThrottler.Release(request);
                }
            }
            catch (Exception e) when (WrapExceptionInFailedResponse(e))
            {
                // This is reached only when the error hook asks for wrapping. Any other action
                // lets the exception propagate to the caller.
                return new Response(e);
            }
        }

        /// <summary>
        /// This path does not use the throttler. SendAsync returns once the headers are read, so
        /// the body is streamed rather than buffered.
        /// </summary>
        public async Task<IDownloadResponse> DownloadAsync(string filePath,
                                                           IRequestBuilder builder,
                                                           ProgressDelegate progress,
                                                           CancellationToken cancel)
        {
            try
            {
                cancel.ThrowIfCancellationRequested();

                var request = builder.Build(BaseUri);

                cancel.ThrowIfCancellationRequested();

                var options = Options;
                using (var timeoutSource = new CancellationTokenSource(options.GetTimeout(builder.TimeoutCategory)))
                using (var linkedCancel = CancellationTokenSource.CreateLinkedTokenSource(timeoutSource.Token, cancel))
                {
                    cancel = linkedCancel.Token;

                    _cookieJar.ApplyCookiesFromCookieJar(HttpClientCookieContainer, request.RequestUri!);

                    var response = await this.HttpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancel)
                                                        .ConfigureAwait(false);

                    _cookieJar.AddCookiesToCookieJar(HttpClientCookieContainer, request.RequestUri!);

                    cancel.ThrowIfCancellationRequested();

                    // A failed status returns without creating or touching the file.
                    if (!response.IsSuccessStatusCode)
                    {
                        return new DownloadResponse(response) { FilePath = filePath };
                    }

                    // A missing Content-Length is reported to progress as 0.
                    long contentLength = response.Content.Headers.ContentLength ?? 0;

                    // FileMode.Create overwrites any existing file at filePath.
                    using (var contentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                    {
                        var buffer = new byte[DOWNLOAD_CHUNK_SIZE];
                        int bytesRead;

                        while ((bytesRead = await contentStream.ReadAsync(buffer, 0, buffer.Length, cancel)
                                                               .ConfigureAwait(false)) != 0)
                        {
                            // Always write what was read, limited to what's in the buffer.
                            await fileStream.WriteAsync(buffer, 0, Math.Min(buffer.Length, bytesRead), cancel)
                                .ConfigureAwait(false);

                            // Progress receives the size of this chunk, not a running total. For a
                            // 70000-byte body read in full chunks the calls are 30720, 30720 and
                            // 8560, each with total 70000.
                            progress?.Invoke(bytesRead, contentLength);

                            cancel.ThrowIfCancellationRequested();
                        }
                    }

                    cancel.ThrowIfCancellationRequested();

                    return new DownloadResponse(response) { FilePath = filePath };
                }

            }
            catch (Exception e) when (WrapExceptionInFailedResponse(e))
            {
                return new DownloadResponse(e) { FilePath = filePath };
            }
        }

        /// <summary>
        /// The options' error hook decides the outcome. The method returns true (wrap) when the
        /// hook sets WrapInFailedResponse and false (rethrow) otherwise.
        /// </summary>
        private bool WrapExceptionInFailedResponse(Exception ex)
        {
            var eventArgs = new TableauServerRequestErrorEventArgs(ex);

            this.Options.InvokeUnhandledRequestError(eventArgs);

            return eventArgs.Action == SeldavexServerRequestErrorAction.WrapInFailedResponse;
        }
    }
}

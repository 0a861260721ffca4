/*
 * Declares internal contracts for HTTP traffic: a client that executes or downloads requests,
 * builders that turn a base URI into a request message, job pollers that sleep between polls, and
 * a stopwatch. Each builder names a timeout category alongside its request.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    interface IHttpClient
    {
        /// <summary>
        /// Gets the BaseUrl of the server for this connection
        /// </summary>
        Uri BaseUri { get; }

        TableauServerConnectionOptions Options { get; }

        CookieContainer HttpClientCookieContainer { get; }
        event EventHandler<ReauthenticationEventArgs> Reauthenticate;

        event EventHandler<HttpRequestMessage> SetAuthentication;
        event EventHandler<Uri> BaseUrlUpdated;

        Task<IDownloadResponse> DownloadAsync(string filePath, IRequestBuilder builder, ProgressDelegate progress, CancellationToken cancel);
        Task<IResponse> ExecuteRequestAsync(IRequestBuilder builder, CancellationToken cancel);
    }

    interface IJobPoller
    {
        TimeSpan RecommendedInterval { get; }
        TimeSpan CurrentInterval { get; }
        Task SleepForCurrentInterval(CancellationToken cancel);
    }

    interface IJobPollerFactory
    {
        /// <summary>
        /// Takes a recommended interval and a starting interval, which the poller exposes as
        /// RecommendedInterval and CurrentInterval.
        /// </summary>
        IJobPoller CreateJobPoller(TimeSpan recommendedInterval, TimeSpan initialInterval);
    }

    interface IRequestBuilder
    {
        RequestTimeoutCategory TimeoutCategory { get; }

        /// <summary>
        /// The base URI arrives as an argument, so the same builder can target whatever BaseUri the
        /// client holds.
        /// </summary>
        HttpRequestMessage Build(Uri baseUri);
    }

    interface IStopwatch
    {
        bool IsRunning { get; }
        TimeSpan Elapsed { get; }

        void Start();

        void Stop();

        void Restart();
    }
}

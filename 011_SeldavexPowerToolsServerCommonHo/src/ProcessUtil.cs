/*
 * Opens a URL in the system's default handler, optionally after polling it until it answers with
 * success. Polling makes up to six GET attempts, each limited to five seconds and followed by a
 * five-second pause on failure. If no attempt succeeds, the browser is still launched. Launching
 * is only done on Windows. Launch failures, including other platforms, are logged rather than
 * thrown, but cancellation during polling does propagate to the caller.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server;

namespace Seldavex.PowerTools.Server.Common.Host
{
    public static class ProcessUtil
    {
        private const int MAX_URL_TESTS = 6;
        private const int URL_TEST_TIMEOUT_SECONDS = 5;
        private const int URL_TEST_FAILURE_WAIT_SECONDS = 5;

        private static async Task TestUrlAsync(string url, ILogger logger, CancellationToken cancel)
        {
            Guard.AgainstNull(logger, nameof(logger));
            // The client timeout limits each attempt to 5 seconds. In the worst case six failures
            // take about 6 × (5 + 5) = 60 seconds.
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(URL_TEST_TIMEOUT_SECONDS) })
            {
                for (int i = 0; i < MAX_URL_TESTS; i++)
                {
                    try
                    {
                        // Only the headers are read, so a large body does not delay the success
                        // check.
                        var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancel);
                        if (response.IsSuccessStatusCode)
                        {
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.LogInformation(ex, "ProcessUtil.TestUrlAsync failed for URL {url}.", url);
                    }
                    // This also runs after non-success status codes, and it throws
                    // OperationCanceledException when cancelled.
                    await Task.Delay(URL_TEST_FAILURE_WAIT_SECONDS * 1000, cancel);
                }
            }
        }

        public static Task LaunchBrowserAsync(Uri url, ILogger logger, CancellationToken cancel, bool testBeforeBrowse = false)
        {
            if (url == null)
            {
                throw new ArgumentNullException(nameof(url));
            }
            return LaunchBrowserAsync(url.ToString(), logger, cancel, testBeforeBrowse);
        }

        public static async Task LaunchBrowserAsync(string url, ILogger logger, CancellationToken cancel, bool testBeforeBrowse = false)
        {
            Guard.AgainstNull(logger, nameof(logger));

            if (testBeforeBrowse)
            {
                // This runs outside the try block below, so cancellation here escapes to the
                // caller instead of being logged.
                await TestUrlAsync(url, logger, cancel);
            }

            try
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    // Shell execution hands the URL to the default registered handler, normally
                    // the browser.
                    Process.Start(new ProcessStartInfo(url) { CreateNoWindow = true, UseShellExecute = true });
                    return;
                }
                // This is caught just below, so non-Windows platforms only log the failure.
                throw new PlatformNotSupportedException();
            }
            catch (Exception ex)
            {
                // Hide exception, shouldn't prevent opening browser.
                logger.LogInformation(ex, "ProcessUtil.LaunchBrowserAsync Failed to launch URL. Failed URL: {url}", url);
            }
        }
    }
}

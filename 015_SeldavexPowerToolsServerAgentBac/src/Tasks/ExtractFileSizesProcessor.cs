/*
 * Answers a request for extract sizes by walking every file under the server's extract directory
 * and summing their sizes, in whole kilobytes, per name of each file's parent folder. ProcessAsync
 * copies the directory and whether a file store process is defined into a small context, runs the
 * blocking scan on the thread pool and wraps the resulting dictionary in the response. A missing
 * path or directory yields an empty dictionary. Problems are logged at Warning when a file store
 * process exists and at Debug otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks
{
    public interface IExtractFileSizesProcessor : ISingleMessageProcessor<ExtractFileSizesRequest>
    {

    }

    /// <summary>
    /// Processes requests to estimate extract file sizes.
    /// </summary>
    public class ExtractFileSizesProcessor : SingleMessageProcessor<ExtractFileSizesRequest>, IExtractFileSizesProcessor
    {
        private readonly ITableauAgentEnvironment _agentEnvironment;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="services"></param>
        public ExtractFileSizesProcessor(IServiceProvider services, ITableauAgentEnvironment agentEnvironment)
            : base(services)
        {
            this._agentEnvironment = agentEnvironment;
        }

        /// <summary>
        /// Carries the only two environment values the scan reads, so the background scan reads
        /// nothing else from the environment.
        /// </summary>
        private class ExtractSearchContext
        {
            public string? ExtractDirectory { get; }

            public bool HasFileStoreProcess { get; }

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="extractDir"></param>
            /// <param name="hasFileStoreProcess"></param>
            public ExtractSearchContext(string? extractDir, bool hasFileStoreProcess)
            {
                this.ExtractDirectory = extractDir;
                this.HasFileStoreProcess = hasFileStoreProcess;
            }

        }

        /// Find all extract file sizes (result in kilobytes) aggregated by datasource guid.
        Dictionary<string, long> GetAggregatedExtractFileSizeByGuid(ExtractSearchContext ctx, CancellationToken cancel)
        {
            Dictionary<string, long> kbSizeByGuid = new Dictionary<string, long>();
            var logLevel = ctx.HasFileStoreProcess ? LogLevel.Warning : LogLevel.Debug;

            if (string.IsNullOrEmpty(ctx.ExtractDirectory))
            {
                this.Logger.Log(logLevel, PTEventId.ExtractDirectoryNotFoundOnAgent, "No extract path defined. Extract file sizes will not be available.");
                return kbSizeByGuid;
            }

            cancel.ThrowIfCancellationRequested();
            string[] allfiles;
            try
            {
                // Lists every file in all subdirectories in one call. A failure other than
                // DirectoryNotFoundException, such as denied access, propagates to the caller.
                allfiles = Directory.GetFiles(ctx.ExtractDirectory, "*", SearchOption.AllDirectories);
            }
            catch (DirectoryNotFoundException ex)
            {
                this.Logger.Log(logLevel, PTEventId.ExtractDirectoryNotFoundOnAgent, ex, "Extract directory not found: {extractDir}", ctx.ExtractDirectory);
                return kbSizeByGuid;
            }

            foreach (var file in allfiles)
            {
                cancel.ThrowIfCancellationRequested();
                try
                {
                    long fileSize = new FileInfo(file).Length;
                    // Integer division truncates each file before summing: files of 1023 and 2047
                    // bytes add 0 + 1 = 1 KB, not the 2 KB their 3070-byte total would give.
                    fileSize = (fileSize / 1024); // kb
                    // The key is the name of the file's immediate folder, so for
                    // extract/a/b/file.hyper it is "b". Files lying directly in the extract
                    // directory are keyed by that directory's own name.
                    string guid = Path.GetFileName(Path.GetDirectoryName(file)) ?? string.Empty;
                    if (kbSizeByGuid.ContainsKey(guid))
                    {
                        kbSizeByGuid[guid] += fileSize;
                    }
                    else
                    {
                        kbSizeByGuid.Add(guid, fileSize);
                    }
                }
                catch (FileNotFoundException ex)
                {
                    // A file deleted between listing and sizing is skipped with a log entry, and
                    // the scan continues with the next file.
                    this.Logger.Log(logLevel, PTEventId.ExtractFileNotFoundOnAgent, ex, "Extract file not found: {file}", file);
                }
            }

            return kbSizeByGuid;
        }

        /// <summary>
        /// Process the request.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public override async Task ProcessAsync(ExtractFileSizesRequest message, IMessageProcessingContext<ExtractFileSizesRequest> context, CancellationToken cancel)
        {
            var extractDir = this._agentEnvironment?.TableauServer?.ExtractDirectory;
            var hasFileStoreProcess = this._agentEnvironment?.TableauServer?.DefinedProcesses?.FileStore != null;
            var ctx = new ExtractSearchContext(extractDir, hasFileStoreProcess);
            // Cancellation is checked before the scan and before each file, so a cancelled request
            // throws rather than sending a partial result.
            var response = await Task.Run(() => new ExtractFileSizesInfo(this.GetAggregatedExtractFileSizeByGuid(ctx, cancel)), cancel);

            context.SetResponse(response);
        }
    }
}

/*
 * Optionally copies each message's raw line into a mirrored directory tree before passing the
 * messages to another router. When OutputRootDirectoryPath is set, SourceDirectoryPath in the
 * source file's directory is replaced by the output root. That directory is created once and
 * remembered, and the raw lines are appended to a file of the same name there. Messages are
 * grouped by source file, written in timestamp order and routed one group at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
    public class TrimmedLogRouter<TLogMessage>
        : ILogRouter<TLogMessage>
        where TLogMessage : ILogMessage
    {
        private readonly ILogRouter<TLogMessage> _innerRouter;

        public TrimmedLogRouter(ILogRouter<TLogMessage> innerRouter)
        {
            this._innerRouter = Guard.AgainstNull(innerRouter, nameof(innerRouter));
            this.ExistingDirectories = new List<string>();
            // Both paths start empty, so no copies are written until the output root is set.
            this.OutputRootDirectoryPath = this.SourceDirectoryPath = String.Empty;
        }

        public string OutputRootDirectoryPath { get; set; }

        public string SourceDirectoryPath { get; set; }

        /// <summary>
        /// Output directories this instance has already created. The list only grows, and a path
        /// found here skips creation on later calls.
        /// </summary>
        private List<string> ExistingDirectories { get; set; }

        public async Task RouteAsync(IEnumerable<TLogMessage> messages, CancellationToken cancel)
        {
            // A lone message goes straight through without sorting or grouping.
            if (messages.Count() == 1)
            {
                var msg = messages.Single();
                await this.RouteWhenReadyAsync(msg.Source, messages, cancel);
            }
            else
            {
                // Sorting first keeps each group's lines in time order, since GroupBy keeps
                // element order. Groups come in the order of their earliest message and are
                // awaited one after another.
                foreach (var sourceGroup in messages.OrderBy(m => m.TimestampUtc)
                    .GroupBy(m => m.Source, ILogSourceComparer.Instance))
                {
                    await this.RouteWhenReadyAsync(sourceGroup.Key, sourceGroup, cancel);
                }
            }
        }

        private async Task RouteWhenReadyAsync(ILogSource source, IEnumerable<TLogMessage> singleMessage, CancellationToken cancel)
        {
            if (!String.IsNullOrEmpty(this.OutputRootDirectoryPath))
            {
                var dir = Path.GetDirectoryName(source.FileName);
                // A FileName with no directory part, such as a bare file name, is rejected.
                if(String.IsNullOrEmpty(dir))
                {
                    throw new Exception($"Invalid/missing directory name in {source.FileName}");
                }

                var fileName = Path.GetFileName(source.FileName);
                if(String.IsNullOrEmpty(fileName))
                {
                    throw new Exception($"Invalid/missing file name in {source.FileName}");
                }

                // Every ordinal, case-sensitive occurrence is swapped: with source C:\logs and
                // output root D:\copy, C:\logs\httpd becomes D:\copy\httpd. An empty
                // SourceDirectoryPath makes Replace throw.
                var outDir = dir.Replace(this.SourceDirectoryPath, this.OutputRootDirectoryPath, StringComparison.Ordinal);
                if(!this.ExistingDirectories.Contains(outDir))
                {
                    DirectoryHelper.CreateDirectoryWithFullControlAccess(outDir);
                    this.ExistingDirectories.Add(outDir);
                }

                // Messages with a null Raw are left out of the file but still reach the inner
                // router. The file is created if it does not exist.
                await File.AppendAllLinesAsync(Path.Combine(outDir, fileName), singleMessage.Where(x => x.Raw != null)
                    .Select(x => x.Raw), cancel);
            }

            // Forwarding happens after the copy is written, and also when no output root is set.
            await this._innerRouter.RouteAsync(singleMessage, cancel);
        }
    }
}

using System;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Tests;

public class BackgrounderLogParserTests
{
    private static BackgroundJobStatusLogMessage ParseStatus(string info, string keyValues)
    {
        var parser = new BackgrounderLogParser(Guid.NewGuid(), NullLogger.Instance, TableauProductVersion.v2021_3);
        var line = $"2026-12-13 10:00:00.123 +0000 ({info}) pool-1-thread-1 backgrounder: INFO  " +
                   "com.tableausoftware.domain.backgroundjobs.BackgroundJobStatusLogger - " + keyValues;

        var messages = parser.ParseMessage(new[] { line }, new LogSource(LogGenerator.Backgrounder, "backgrounder_node1-0.log"));

        return Assert.IsType<BackgroundJobStatusLogMessage>(Assert.Single(messages));
    }

    [Fact]
    public void A_status_entry_gives_its_job_its_type_and_result()
    {
        var message = ParseStatus("Default,,,,7,,", "jobId=7 & jobType=ExtractRefresh & succeeded=true & jobStatus=null");

        Assert.Equal(7, message.ContextJobId);
        Assert.True(message.Succeeded);
        Assert.Equal(TableauBackgroundJobType.ExtractRefresh, message.StatusJobType);
        Assert.Equal(TableauBackgroundJobType.ExtractRefresh, message.ContextJobType);
        Assert.Equal("refresh_extracts", message.ContextJobTypeString);
    }

    [Fact]
    public void An_unknown_job_type_is_kept_as_the_log_wrote_it()
    {
        var message = ParseStatus("Default,,,,7,mystery_job,", "jobId=7 & jobType=NoSuchType & succeeded=no");

        Assert.False(message.Succeeded);
        Assert.Equal(TableauBackgroundJobType.None, message.ContextJobType);
        Assert.Equal("mystery_job", message.ContextJobTypeString);
    }
}

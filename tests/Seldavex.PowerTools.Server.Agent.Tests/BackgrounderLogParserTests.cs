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

    private const string Start =
        "2026-12-13 10:00:03.000 +0000 (Default,,,,,:refresh_extracts,0a1b2c3d-0000-4000-8000-000000000002) pool-1-thread-1 backgrounder: INFO  com.example.BackgroundJobRunner - " +
        "activity=backgrounder-job-start job_id={0} job_type=RefreshExtracts request_id=Zjob1 args=null timeout=9000";

    [Fact]
    public void A_start_entry_whose_job_id_is_null_is_kept_with_id_minus_one()
    {
        var parser = new BackgrounderLogParser(Guid.NewGuid(), NullLogger.Instance, TableauProductVersion.v2021_3);

        var messages = parser.ParseMessage(new[] { string.Format(Start, "null") }, new LogSource(LogGenerator.Backgrounder, "backgrounder_node1-0.log"));

        var start = Assert.IsAssignableFrom<BackgroundJobStartLogMessage>(Assert.Single(messages));
        Assert.Equal(-1, start.ContextJobId);
    }

    [Fact]
    public void A_finish_after_an_error_of_the_same_job_adds_no_second_record()
    {
        var parser = new BackgrounderLogParser(Guid.NewGuid(), NullLogger.Instance, TableauProductVersion.v2021_3);
        var source = new LogSource(LogGenerator.Backgrounder, "backgrounder_node1-0.log");
        const string prefix = "2026-12-13 10:00:09.000 +0000 (Default,,,,,:refresh_extracts,0a1b2c3d-0000-4000-8000-000000000002) pool-1-thread-1 backgrounder: ";

        parser.ParseMessage(new[] { string.Format(Start, "7") }, source);
        var error = Assert.Single(parser.ParseMessage(new[] { prefix + "ERROR com.example.BackgroundJobRunner - activity=backgrounder-job-error job_id=7 job_type=RefreshExtracts request_id=Zjob1 args=null has_error_info=true", "com.example.ExtractException: failed" }, source));
        var finish = parser.ParseMessage(new[] { prefix + "INFO  com.example.BackgroundJobRunner - Job finished: SUCCESS; name: Refresh Extracts; type :refresh_extracts; id: 7; total time: 6 sec; run time: 5 sec" }, source);

        Assert.Equal(7, error.ContextJobId);
        Assert.Empty(finish);
    }
}

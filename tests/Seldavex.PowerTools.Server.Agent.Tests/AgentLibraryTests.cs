using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;

namespace Seldavex.PowerTools.Server.Agent.Tests;

public class AgentLibraryTests
{
    [Fact]
    public async Task Read_positions_saved_to_the_tracking_journal_survive_a_restart()
    {
        var dir = Directory.CreateTempSubdirectory("tracking-").FullName;
        try
        {
            var file = Path.Combine(dir, "httpd.json");
            var history = new FileHistory("/logs/access.log", new DateTime(2026, 12, 13, 0, 0, 0, DateTimeKind.Utc), new FileChunkInfo(true, 0, 42, "hash"));
            using (var serializer = new JournaledJsonFileHistorySerializer(file, NullLogger.Instance, NoopMetricsLogger.Instance))
            {
                await serializer.GetAndLockAsync(CancellationToken.None);
                await serializer.SaveAndReleaseAsync(new[] { history },
                    new[] { LogFileTrackerOperation.AddChunk(history.FileName, history.LastWriteTimeUtc, history.ChunksRead[0]) }, CancellationToken.None);
            }

            using var restarted = new JournaledJsonFileHistorySerializer(file, NullLogger.Instance, NoopMetricsLogger.Instance);
            var data = await restarted.GetAndLockAsync(CancellationToken.None);

            var read = Assert.Single(data.History);
            Assert.Equal("/logs/access.log", read.FileName);
            Assert.Equal(42, read.LastReadEndPosition);
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    [Theory]
    [InlineData("/t/Sales/views/Superstore/Overview?:embed=y", "Sales", "Superstore", "Overview")]
    [InlineData("/vizql/w/Superstore/v/Overview/bootstrapSession/sessions/ABC", "", "Superstore", "Overview")]
    [InlineData("https://server.example/#/site/Sales/views/Superstore/Overview", "Sales", "Superstore", "Overview")]
    public void Request_urls_name_site_workbook_and_view(string url, string site, string workbook, string view)
    {
        var info = new TableauServerUrlParser().ParseRequestInfo(url);

        Assert.Equal(site, info.SiteUrlNamespace);
        Assert.Equal(workbook, info.WorkbookContentUrl);
        Assert.Equal(view, info.ChildViewName);
        Assert.Equal($"{workbook}/sheets/{view}", info.FullViewContentUrl);
    }

    [Fact]
    public void Static_resources_are_ignored_and_views_are_not()
    {
        var parser = new TableauServerUrlParser();

        Assert.True(parser.ShouldIgnoreUrl("/vizql/v_2023/javascripts/main.js?x=1"));
        Assert.False(parser.ShouldIgnoreUrl("/views/Superstore/Overview"));
    }

    [Fact]
    public void A_query_end_without_elapsed_in_its_attributes_takes_the_elapsed_of_its_value()
    {
        var parser = new VizQLLogParser(DispatchProxy.Create<ITableauAgentServerInfo, UtcServerInfo>(), Guid.NewGuid(), TableauProcessType.DataServer, NullLogger.Instance, NoopMetricsLogger.Instance);
        var line = "{\"ts\":\"2026-12-13T10:00:01.000\",\"pid\":3,\"tid\":\"2b\",\"sev\":\"info\",\"req\":\"Zabc123\",\"sess\":\"3F2A9C1B7D4E4A5B8C6D0E1F2A3B4C5D-0:0\",\"site\":\"Default\"," +
                   "\"k\":\"end-query\",\"a\":{\"depth\":1},\"v\":{\"protocol-id\":\"7\",\"cols\":3,\"rows\":10,\"query-hash\":1234567890,\"protocol-class\":\"postgres\",\"elapsed\":0.25}}";

        var entry = Assert.IsType<QueryCompletedEntry>(Assert.Single(parser.ParseMessage(new[] { line }, new LogSource(LogGenerator.DataServer, "nativeapi_dataserver_1-0.txt"))));

        Assert.Equal(TimeSpan.FromSeconds(0.25), entry.Duration);
    }

    [Fact]
    public void A_key_after_a_quoted_nested_value_is_read_without_a_leading_space()
    {
        var arguments = PseudoJsonParser.Parse("selection=\"{\\\"ids\\\":[1,2]}\" worksheet=\"Sales Map\"");

        Assert.Equal("Sales Map", (string)arguments["worksheet"]);
    }

    /// <summary>A monitored server in UTC; the parser reads nothing else of it for these lines.</summary>
    public class UtcServerInfo : DispatchProxy
    {
        protected override object Invoke(MethodInfo targetMethod, object[] args) => targetMethod.Name == "get_TimeZone" ? TimeZoneInfo.Utc : null;
    }
}

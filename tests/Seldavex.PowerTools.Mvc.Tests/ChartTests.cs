using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Seldavex.PowerTools.Mvc.Enums;
using Seldavex.PowerTools.Mvc.ViewModels.Charts;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Mvc.Tests;

public class ChartTests
{
    private static readonly DateTime Start = new(2024, 3, 1, 22, 0, 0);

    [Fact]
    public void TimeSeriesChart_JsonHasSeriesAndSummaries()
    {
        var ticks = new[] { new TimeSeriesTick(Start, 30m), new TimeSeriesTick(Start.AddHours(1), null), new TimeSeriesTick(Start.AddHours(2), 50m) };
        var chart = new TimeSeriesChartData(Start, Start.AddHours(3));
        chart.Series.Add(new TimeDataSeries("CPU", "#1f77b4", ticks));
        chart.Summary.Add(new ChartSummaryData("avg", TimeSeriesTickCollection.GetAggregateValue(ticks, x => x.Average()), "%"));
        chart.Summary.Add(new ChartSummaryData("max", null, percentage: 0.5m));

        var json = chart.ToJson();

        Assert.Equal("datetime", (string)json["timeScale"]);
        Assert.Equal("%", (string)json["measurementUnit"]);
        var series = (JObject)json["series"].Single();
        Assert.Equal("CPU", (string)series["name"]);
        Assert.Equal(ticks.Select(t => t.Time.GetMillisecondsSinceUnixEpoch()), series["x"].Values<long>());
        Assert.Equal(new decimal?[] { 30m, null, 50m }, series["y"].Values<decimal?>());
        Assert.True((bool)series["enabled"]);
        Assert.Equal(JObject.Parse("{'avg':{'value':40.0,'unit':'%'},'max':{'value':null,'percentage':0.5}}"), json["summary"], JToken.EqualityComparer);
    }

    [Fact]
    public void TimeSeriesChart_WithinOneDay_UsesTimeScale_NoSummaryKey()
    {
        var json = new TimeSeriesChartData(Start.AddHours(-2), Start).ToJson();

        Assert.Equal("time", (string)json["timeScale"]);
        Assert.Null(json["summary"]);
    }

    [Fact]
    public void TimeSeriesChart_RangeShorterThanTheTickCount_GetsOneTickPerSecond()
    {
        var chart = new TimeSeriesChartData(Start, Start.AddSeconds(30)).GenerateXValues(Start, TimeSpan.FromSeconds(30), 600);

        Assert.Equal(Enumerable.Range(0, 30).Select(i => Start.AddSeconds(i)), chart.XValues);
    }

    [Fact]
    public void ChartOptions_RangeSelectionFollowsChartType()
    {
        var options = JObject.Parse(new ChartViewModel("/charts/cpu") { ChartType = ChartType.TimeSeries }.ToScriptOptions());

        Assert.Equal("/charts/cpu", (string)options["dataUrl"]);
        Assert.Equal("TimeSeries", (string)options["chartType"]);
        Assert.True((bool)options["allowRangeSelection"]);
        Assert.False((bool)JObject.Parse(new ChartViewModel { AllowRangeSelection = false }.ToScriptOptions())["allowRangeSelection"]);
    }
}

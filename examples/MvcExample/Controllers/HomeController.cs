using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.WebUtilities;
using Newtonsoft.Json;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Mvc;
using Seldavex.PowerTools.Mvc.Enums;
using Seldavex.PowerTools.Mvc.ViewModels;
using Seldavex.PowerTools.Mvc.ViewModels.Charts;
using Seldavex.PowerTools.Server.Common;

namespace MvcExample.Controllers
{
    public class HomeController : Controller
    {
        private const int PAGE_SIZE = 5;

        private readonly RequestLog _requests;
        private readonly IPowerToolsServerStatusRetriever _status;

        public HomeController(RequestLog requests, IPowerToolsServerStatusRetriever status)
        {
            _requests = requests;
            _status = status;
        }

        /// <summary>
        /// The drives of this machine, sorted by the "sort" value (e.g. free-desc) and paged.
        /// </summary>
        [HttpGet("")]
        public IActionResult Index(string sort, int page = 1)
        {
            var fields = new DriveFields();
            fields.ApplySortRequest(SortByFieldRequest.ParseQueryStringParameter(sort));

            var drives = DriveInfo.GetDrives().Where(d => d.IsReady)
                .Select(d => new DriveRow { Name = d.Name, FreeKB = d.AvailableFreeSpace / 1024m, SizeKB = d.TotalSize / 1024m });
            var sorted = fields.Sort(drives.AsQueryable()).ToList();
            page = Math.Max(1, page);

            var model = new IndexModel
            {
                Fields = fields,
                Page = new PagedResults<DriveRow>(sorted.Skip((page - 1) * PAGE_SIZE).Take(PAGE_SIZE).ToList(), sorted.Count, page, PAGE_SIZE),
                Chart = new ChartViewModel(Url.Content("~/charts/requests")) { ChartType = ChartType.TimeSeries },
            };
            return View(model);
        }

        /// <summary>
        /// Requests served per tick over the range given as ISO 8601 start and end (the last hour by default).
        /// </summary>
        [HttpGet("charts/requests")]
        public IActionResult Requests(string start, string end)
        {
            var range = DashboardTimeFrame.FromIso8601OrDefault(start, end).ChartRange;
            var times = _requests.Between(range.StartDate.ToUniversalTime(), range.EndDate.ToUniversalTime()).ToList();
            var ticks = range.TickTimestamps()
                .Select(t => new TimeSeriesTick(t, times.Count(x => x >= t.ToUniversalTime() && x < t.ToUniversalTime() + range.TickInterval)))
                .ToList();

            var chart = new TimeSeriesChartData(range.DateRange);
            chart.XValues.AddRange(ticks.Select(t => t.Time));
            chart.Series.Add(new TimeDataSeries("Requests", "#1f77b4", ticks));
            chart.Summary.Add(new ChartSummaryData("max", TimeSeriesTickCollection.GetAggregateValue(ticks, x => x.Max()), "requests"));
            return Content(chart.ToJson().ToString(Formatting.None), "application/json");
        }

        /// <summary>
        /// Where the error handling sends errors (status code pages as /error?status=404, exceptions as /error): the code and a line of text.
        /// </summary>
        [Route("error")]
        public IActionResult Error(int status = 500)
        {
            Response.StatusCode = status;
            return Content($"{status} {ReasonPhrases.GetReasonPhrase(status)}: the request could not be served.");
        }

        [HttpGet("status/{state}")]
        public async Task<IActionResult> Status(string state)
        {
            var status = await _status.GetAsync();
            return Content($"System status: {status.Status}, run mode: {status.RunMode} ({state}).");
        }
    }

    public class DriveRow
    {
        public string Name { get; set; }
        public decimal FreeKB { get; set; }
        public decimal SizeKB { get; set; }
    }

    public class DriveFields : SortableFieldCollection
    {
        public readonly SortableField<DriveRow, string> Name = new(new SorterKey<DriveRow, string>(x => x.Name, "name"), isActive: true);
        public readonly SortableField<DriveRow, decimal> Free = new(new SorterKey<DriveRow, decimal>(x => x.FreeKB, "free"));

        protected override IEnumerable<ISortableField> GetAllFields() => new ISortableField[] { Name, Free };
    }

    public class IndexModel
    {
        public DriveFields Fields { get; set; }
        public IPagedResults<DriveRow> Page { get; set; }
        public ChartViewModel Chart { get; set; }
    }
}

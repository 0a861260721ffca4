using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace MvcExample
{
    /// <summary>
    /// The times of the requests this app has served, for the chart.
    /// </summary>
    public class RequestLog
    {
        private readonly ConcurrentQueue<DateTime> _times = new();

        public IEnumerable<DateTime> Between(DateTime start, DateTime end) => _times.Where(t => t >= start && t < end);

        public class Middleware
        {
            private readonly RequestDelegate _next;
            private readonly RequestLog _log;

            public Middleware(RequestDelegate next, RequestLog log)
            {
                _next = next;
                _log = log;
            }

            public Task Invoke(HttpContext context)
            {
                _log._times.Enqueue(DateTime.UtcNow);
                return _next(context);
            }
        }
    }
}

/*
 * Carries a chart's date range and an optional highlighted sub-range, in a form that can be sent
 * as a query string or as JSON. The constructors check the highlight against the range and store
 * both as DateTimeOffset values. The getters turn them back into UTC ranges. Both serializers read
 * from the virtual ToDictionary, so a subclass that overrides it changes the query string and the
 * JSON together.
 */
using Seldavex.PowerTools.Server.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Microsoft.AspNetCore.WebUtilities;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	/// <summary>
	/// API parameters that describe a date range and offer several serialization options
	/// </summary>
	public class ChartDataParameters
	{
		/// <summary>
		/// Start and End are stored as offsets, but every getter and serializer here reads them
		/// through UtcDateTime, so callers only ever see UTC values.
		/// </summary>
		public DateTimeOffset Start { get; set; }

		public DateTimeOffset End { get; set; }

		public DateTimeOffset? HighlightStart { get; set; }

		public DateTimeOffset? HighlightEnd { get; set; }

		public ChartDataParameters()
		{
		}

		/// <summary>
		/// Reads the time frame's ChartRange as a DateRange and runs the same highlight checks as
		/// the DateRange constructor.
		/// </summary>
		public ChartDataParameters(
			DashboardTimeFrame timeFrame,
			DateTime? highlightStartTime = null,
			DateTime? highlightEndTime = null
			) : this((DateRange)timeFrame.ChartRange, highlightStartTime, highlightEndTime)
		{
		}

		public ChartDataParameters(
			DateRange dateRange,
			DateTime? highlightStartTime = null,
			DateTime? highlightEndTime = null
			)
		{
			// Each highlight bound is checked on its own, so either bound may be given without the
			// other; whether a value is "within" the range is whatever DateRange.Contains defines.
			if (highlightStartTime != null && !dateRange.Contains(highlightStartTime.Value))
			{
				throw new ArgumentOutOfRangeException(nameof(highlightStartTime), highlightStartTime, "Highlight must be within the dateRange.");
			}

			if (highlightEndTime != null && !dateRange.Contains(highlightEndTime.Value))
			{
				throw new ArgumentOutOfRangeException(nameof(highlightEndTime), highlightEndTime, "Highlight must be within the dateRange.");
			}

			// Equal bounds pass, because only a strictly earlier end is rejected; for example
			// 17:00 to 17:00 is an allowed zero-length highlight.
			if (highlightStartTime != null &&
				highlightEndTime != null &&
				highlightEndTime.Value < highlightStartTime.Value)
			{
				throw new ArgumentOutOfRangeException(nameof(highlightEndTime), highlightEndTime, "Highlight end time must be after the highlightStartTime.");
			}

			// A DateTime converts to DateTimeOffset by its Kind. A Utc value gets a zero offset,
			// while a Local or Unspecified value takes the machine's local offset, which
			// UtcDateTime later undoes.
			this.Start = dateRange.StartDate;
			this.End = dateRange.EndDate;

			this.HighlightStart = highlightStartTime;
			this.HighlightEnd = highlightEndTime;
		}

		public ChartDateRange GetChartDateRange()
		{
			return new ChartDateRange(Start.UtcDateTime, End.UtcDateTime);
		}

		public DateRange GetDateRange()
		{
			return new DateRange(Start.UtcDateTime, End.UtcDateTime);
		}

		/// <summary>
		/// Returns null unless both bounds are set, even though ToDictionary still writes a lone
		/// bound.
		/// </summary>
		public DateRange? GetHighlightDateRange()
		{
			return !HighlightStart.HasValue || !HighlightEnd.HasValue
				? null
				: new DateRange(HighlightStart.Value.UtcDateTime, HighlightEnd.Value.UtcDateTime);
		}

		/// <summary>
		/// Can serialize to dictionary for query string, form body, or json
		///
		/// Example output:
		/// {
		///     "start": "1992-01-25T00:00:00.0000000Z",
		///     "end": "1992-01-25T23:59:59.9999999Z"
		///     "highlightStart": "1992-01-25T17:00:00.0000000Z",
		///     "highlightEnd": "1992-01-25T19:00:00.0000000Z"
		/// }
		/// </summary>
		protected virtual Dictionary<string, object> ToDictionary()
		{
			var data = new Dictionary<string, object>
			{
				{"start", this.Start.UtcDateTime.ToIso8601()},
				{"end", this.End.UtcDateTime.ToIso8601()}
			};

			// Highlight keys are left out rather than written as null, so consumers find them only
			// when they are set.
			if (this.HighlightStart.HasValue)
			{
				data.Add("highlightStart", this.HighlightStart.Value.UtcDateTime.ToIso8601());
			}

			if (this.HighlightEnd.HasValue)
			{
				data.Add("highlightEnd", this.HighlightEnd.Value.UtcDateTime.ToIso8601());
			}

			return data;
		}

		/// <summary>
		/// Serializes to a url encoded query string
		///
		/// Example output:
		/// ?start=1992-01-25T00%3a00%3a00.0000000Z&end=1992-01-25T23%3a59%3a59.9999999Z&highlightStart=1992-01-25T17%3a00%3a00.0000000Z&highlightEnd=1992-01-25T19%3a00%3a00.0000000Z
		/// </summary>
		public string ToQueryString()
		{
			var query = new Dictionary<string, string>();
			foreach (var kvp in ToDictionary())
			{
				// Strings implement IEnumerable of char, so they are excluded; otherwise a
				// timestamp would be split into one entry per character. Any other collection
				// becomes indexed keys; for example, a list {"a","b"} under "ids" gives ids[0]=a
				// and ids[1]=b.
				if (kvp.Value is IEnumerable enumerable && !(kvp.Value is string))
				{
					// just in case we get a collection out of the data dictionary ever, assign
					// indexes for key names
					int i = 0;
					foreach (var obj in enumerable)
					{
						query.Add($"{kvp.Key}[{i}]", obj?.ToString());
						i++;
					}

					continue;
				}

				query.Add(kvp.Key, kvp.Value?.ToString());
			}

			// Because the base URI is empty, AddQueryString returns only the query part, beginning
			// with "?" and with each value URL-encoded, as in the example above.
			return QueryHelpers.AddQueryString(
				string.Empty,
				query
			);
		}

		/// <summary>
		/// Serializes to a JObject.
		///
		/// Example output:
		/// {
		///     "start": "1992-01-25T00:00:00.0000000Z",
		///     "end": "1992-01-25T23:59:59.9999999Z"
		///     "highlightStart": "1992-01-25T17:00:00.0000000Z",
		///     "highlightEnd": "1992-01-25T19:00:00.0000000Z"
		/// }
		/// </summary>
		public JObject ToJson()
		{
			var obj = new JObject();
			foreach (var kvp in ToDictionary())
			{
				// The values from ToDictionary are ISO strings, so they become JSON string tokens
				// rather than date tokens.
				obj.Add(kvp.Key, JToken.FromObject(kvp.Value));
			}

			return obj;
		}
	}
}

/*
 * Builds one page of slow-view list results and defines the row type, the sortable columns and the
 * search criteria that go with it. The constructor takes already-fetched rows plus paging state
 * and wraps them in a sortable paged result. SortableFields ties each sortable column to a
 * property of ListItem, so sorting code can work on ListItem instances through the
 * ISlowViewListItem results.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Seldavex.PowerTools.Data;
    using Models;
    using Server.Interfaces;

    /// <summary>
    /// Holds one page of slow-view rows; the nested types describe what a row contains, how rows
    /// may be sorted and how they may be filtered.
    /// </summary>
    public class SlowViewListQuery
    {
        public SlowViewListQuery(
            IList<ISlowViewListItem> items,
            int pageNumber,
            int pageSize,
            bool hasMoreResults,
            SortableFields sortFields)
        {
            // The flag is inverted here, so hasMoreResults true is passed as false; items are
            // handed over as given, with no copying or trimming.
            Results = new SortableUnboundedPagedResults<ISlowViewListItem, SortableFields> (items, !hasMoreResults, pageNumber, pageSize, sortFields);
        }

        public ISortableUnboundedPagedResults<ISlowViewListItem, SlowViewListQuery.SortableFields> Results { get; }

        public sealed class SortableFields: SortableFieldCollection
        {
            /// <summary>
            /// Yields the five fields in a fixed order: average duration, owner, view, site, then
            /// published time.
            /// </summary>
            protected override IEnumerable<ISortableField> GetAllFields()
            {
                yield return this.RequestDurationAverage;
                yield return this.OwnerUsername;
                yield return this.ViewName;
                yield return this.SiteName;
                yield return this.PublishedTimestampUtc;
            }

            /// <summary>
            /// Each field pairs a selector over ListItem with the string key given next to it, and
            /// all five pass false as the final argument.
            /// </summary>
            public SortableField<ListItem, decimal?> RequestDurationAverage = new SortableField<ListItem, decimal?>(new SorterKey<ListItem, decimal?>(x => x.RequestDurationAverage, "ReqDurationAvg"), false);
            public SortableField<ListItem, string> OwnerUsername = new SortableField<ListItem, string>(new SorterKey<ListItem, string>(x => x.PublisherUsername, "Ownerusername"), false);
            public SortableField<ListItem, string> ViewName = new SortableField<ListItem, string>(new SorterKey<ListItem, string>(x => x.TableauView.ContentUrlViewSegment, "ViewName"), false);
            /// <summary>
            /// Sorts by the site name, falling back to the site's content URL when Name is null, so
            /// unnamed sites still get a sort value.
            /// </summary>
            public SortableField<ListItem, string> SiteName = new SortableField<ListItem, string>(new SorterKey<ListItem, string>(x => (x.TableauSite.Name ?? x.TableauSite.ContentUrl), "SiteName"), false);
            public SortableField<ListItem, System.DateTime?> PublishedTimestampUtc = new SortableField<ListItem, System.DateTime?>(new SorterKey<ListItem, System.DateTime?>(x => x.PublishedTimestampUtc, "Published"), false);
        }

        /// <summary>
        /// Mutable row type; the parameterless constructor leaves every property at its default,
        /// and the sort selectors above read these properties.
        /// </summary>
        public sealed class ListItem : ISlowViewListItem
        {
            public ListItem()
                : base()
            {
            }

            /// <summary>
            /// Copies each argument straight onto a property, except for the username conversion
            /// below and averageLoadDuration, which lands in RequestDurationAverage.
            /// </summary>
            public ListItem(
                long seldavexViewId,
                ITableauView seldavexView,
                ITableauWorkbook seldavexWorkbook,
                ITableauContainer seldavexContainer,
                ITableauSite seldavexSite,
                TableauUsername? publisherUsername,
                DateTime? publishedTimestampUtc,
                decimal? averageLoadDuration)
                    : base()
            {
                TableauViewId = seldavexViewId;
                TableauView = seldavexView;
                TableauWorkbook = seldavexWorkbook;
                TableauContainer = seldavexContainer;
                TableauSite = seldavexSite;
                PublisherUsername = publisherUsername?.ToDomainUser ();
                PublishedTimestampUtc = publishedTimestampUtc;
                RequestDurationAverage = averageLoadDuration;
            }
            public decimal? RequestDurationAverage { get; set; }
            public ITableauView TableauView { get; set; }
            public ITableauWorkbook TableauWorkbook { get; set; }
            public ITableauContainer TableauContainer { get; set; }
            public ITableauSite TableauSite { get; set; }
            public DateTime? PublishedTimestampUtc { get; set; }
            public string PublisherUsername { get; set; }
            public long TableauViewId { get; set; }
        }

        /// <summary>
        /// Filter criteria for the list: a required environment id, a duration range, and optional
        /// site, workbook, owner and view filters, where null means not set.
        /// </summary>
        public sealed class SearchOptions
        {
            public int EnvironmentId { get; set; }
            public TimeSpanRange AverageDurationRange { get; set; }
            public long? SiteId { get; set; }
            public long? WorkbookId { get; set; }
            public string OwnerUsername { get; set; }
            public string ViewName { get; set; }
        }
    }
}

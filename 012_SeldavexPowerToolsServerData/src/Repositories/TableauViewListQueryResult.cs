/*
 * Wraps one page of view-list rows in a sortable, unbounded paged result, and defines the row type
 * plus a content-url/name pair used to build each row's display name. The constructor passes the
 * page's rows, page number, page size and sort fields straight through, with the more-results flag
 * negated. Each ViewListItem derives its ViewName at construction from its content URL and raw
 * view name. Static sorter keys pair a property selector with a key string.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableauViewListQueryResult
    {
        public TableauViewListQueryResult(IList<IViewListItem> items, int pageNumber, int pageSize, bool hasMoreResults, TableauViewListQuery.SortableFields sortFields)
        {
            // hasMoreResults is passed inverted, so true here becomes false in that argument
            // position.
            Results = new SortableUnboundedPagedResults<IViewListItem, TableauViewListQuery.SortableFields>(items, !hasMoreResults, pageNumber, pageSize, sortFields);
        }

        public ISortableUnboundedPagedResults<IViewListItem, TableauViewListQuery.SortableFields> Results { get; }


        public sealed class ViewListItem : IViewListItem
        {
            /// <summary>
            /// The key string is the literal "view" rather than the property name, unlike the
            /// nameof-based keys below.
            /// </summary>
            public static SorterKey<TableauViewListQueryResult.ViewListItem, string> NameSorter { get; } = new SorterKey<TableauViewListQueryResult.ViewListItem, string>(x => x.ViewName, "view");

            public static SorterKey<TableauViewListQueryResult.ViewListItem, string> WorkbookSorter { get; } = new SorterKey<TableauViewListQueryResult.ViewListItem, string>(x => x.WorkbookName, nameof(WorkbookName));

            public static SorterKey<TableauViewListQueryResult.ViewListItem, string> SiteSorter { get; } = new SorterKey<TableauViewListQueryResult.ViewListItem, string>(x => x.SiteName, nameof(SiteName));

            public static SorterKey<TableauViewListQueryResult.ViewListItem, string> ContainerSorter { get; } = new SorterKey<TableauViewListQueryResult.ViewListItem, string>(x => x.ContainerName, nameof(ContainerName));

            /// <summary>
            /// Sorts on the long session count under the key "SessionCount", which differs from the
            /// property name NumberOfSessions.
            /// </summary>
            public static SorterKey<TableauViewListQueryResult.ViewListItem, long> SessionCountSorter { get; } = new SorterKey<TableauViewListQueryResult.ViewListItem, long>(x => x.NumberOfSessions, "SessionCount");


            public ViewListItem(string viewName, string workbookName, TableauContainerType containerType, string containerName, string siteName, long numberOfSessions, long viewId, string contentUrl)
            {
                // The raw viewName is not stored directly: it goes through
                // MakeTableauGraphNameContent, with the cast making the call resolve against
                // ITableauGraphContentUrl.
                ViewName = ((ITableauGraphContentUrl)new TableauViewListQueryResult.TableauViewGraphContentUrl(contentUrl, viewName)).MakeTableauGraphNameContent();

                SiteName = siteName;
                WorkbookName = workbookName;
                ContainerType = containerType;
                ContainerName = containerName;
                WorkbookName = workbookName;
                NumberOfSessions = numberOfSessions;
                ViewId = viewId;
                ContentUrl = contentUrl;
            }

            public long NumberOfSessions { get; }

            public long ViewId { get; }

            public string ViewName { get; }

            public string ContentUrl { get; }

            public string WorkbookName { get; }

            public string SiteName { get; }

            public TableauContainerType ContainerType { get; }

            public string ContainerName { get; }
        }

        /// <summary>
        /// A plain carrier of content URL and name; it exists so a row's name can be built through
        /// the interface methods.
        /// </summary>
        public class TableauViewGraphContentUrl : ITableauViewGraphContentUrl, ITableauGraphContentUrl
        {
            public TableauViewGraphContentUrl(string contentUrl, string name)
            {
                ContentUrl = contentUrl;
                Name = name;
            }

            public string ContentUrl { get; }

            public string Name { get; }
        }
    }
}

/*
 * Loads views onto workbooks from two sources, a REST side and a WG side, and onto joined
 * workbooks that pair one item from each. The outer class only routes calls: REST and WG requests
 * go straight to the injected BaseRestLoader or BaseWgLoader. Joined requests split each joined
 * workbook into its two items, run the REST loader first and the WG loader second, and map the
 * outcome back to the joined workbooks. The nested BaseLoader holds the shared loop. It skips
 * workbooks that already have views, fetches views for the others, casts them to the concrete
 * serialization types and writes them onto those workbook objects, so loading changes the
 * instances that were passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using static Seldavex.PowerTools.Server.Rest.Serialization.Workbooks;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Views;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Workbooks;
using IRestIfWorkbook = Seldavex.PowerTools.Server.Rest.Interfaces.IWorkbook;
using IRestIfView = Seldavex.PowerTools.Server.Rest.Interfaces.IView;
using IWgIfWorkbook = Seldavex.PowerTools.Server.WgServer.Interfaces.IWorkbook;
using IWgIfView = Seldavex.PowerTools.Server.WgServer.Interfaces.IView;
using RestViewsType = Seldavex.PowerTools.Server.Rest.Serialization.Workbooks.ViewsType;
using WgViewsType = Seldavex.PowerTools.Server.WgServer.Serialization.Views.ViewsType;

namespace Seldavex.PowerTools.Server.Utility
{
    public abstract class BaseWorkbookViewLoader : IJoinedWorkbookViewLoader, IWgWorkbookViewLoader, IRestWorkbookViewLoader
    {
        private readonly BaseRestLoader _restLoader;
        private readonly BaseWgLoader _wgLoader;

        /// <summary>
        /// Concrete subclasses supply the two loaders, and these decide how views are fetched on
        /// each side; every overload below goes through one or both of them.
        /// </summary>
        public BaseWorkbookViewLoader(BaseRestLoader restLoader, BaseWgLoader wgLoader)
        {
            this._restLoader = restLoader;
            this._wgLoader = wgLoader;
        }

        /// <summary>
        /// Passes the whole REST batch to the REST loader unchanged; skipping, casting and
        /// combining of results happen in BaseLoader.LoadAsync.
        /// </summary>
        public Task<IResult<IWorkbookViewLoaderResult<IRestIfWorkbook>>> LoadViewsAsync(
            IEnumerable<IRestIfWorkbook> workbooks, CancellationToken cancel)
        {
            return this._restLoader.LoadAsync(workbooks, cancel);
        }

        public Task<IResult<IWorkbookViewLoaderResult<IWgIfWorkbook>>> LoadViewsAsync(IEnumerable<IWgIfWorkbook> workbooks,
            CancellationToken cancel)
        {
            return this._wgLoader.LoadAsync(workbooks, cancel);
        }

        /// <summary>
        /// Batch load for joined workbooks. All REST items go to the REST loader in one call, and
        /// the WG items are loaded only if that call succeeds. On a failure, the loader's populated
        /// and failed lists are translated back to joined workbooks and the failing result is
        /// returned without trying the other side. On success, every input workbook is reported as
        /// populated and the failed list is null.
        /// </summary>
        public async Task<IResult<IWorkbookViewLoaderResult<IJoinedWorkbook>>>
            LoadViewsAsync(IEnumerable<IJoinedWorkbook> workbooks, CancellationToken cancel)
        {
            if (workbooks == null) throw new ArgumentNullException(nameof(workbooks));

            // Map Joined > Rest and Joined > Wg
            var mapRestToJoin = workbooks
                .GroupBy(x => x.RestItem, x => x)
                .ToDictionary(x => x.Key, x => x.ToList());
            // Grouping is needed because several joined workbooks may share one REST or WG item,
            // and the lookup must return all of them: two joined workbooks on the same REST item
            // both appear in the failed list if that item fails.
            var mapWgToJoin = workbooks
                .GroupBy(x => x.WgItem, x => x)
                .ToDictionary(x => x.Key, x => x.ToList());

            // Load the rest
            var restResult = await this._restLoader.LoadAsync(workbooks.Select(x => x.RestItem), cancel);
            // Items that already had views are counted as populated by the loader without a
            // request, so they land in populatedJoined here even though the call as a whole
            // failed.
            if (!restResult.Success)
            {
                // Failed to query rest
                var populatedJoined = restResult.Data.PopulatedWorkbooks.SelectMany(x => mapRestToJoin[x]);
                // These are deferred LINQ queries over the maps, handed to
                // WorkbookViewLoaderResult as enumerables rather than lists.
                var failedJoined = restResult.Data.FailedWorkbooks.SelectMany(x => mapRestToJoin[x]);

                return new Result<IWorkbookViewLoaderResult<IJoinedWorkbook>>(restResult,
                    new WorkbookViewLoaderResult<IJoinedWorkbook>(populatedJoined, failedJoined));
            }

            // load wg
            var wgResult = await this._wgLoader.LoadAsync(workbooks.Select(x => x.WgItem), cancel);
            // Reached only after REST loading succeeded, so after a WG failure the REST views are
            // already written onto their items while the joined result reports failure.
            if (!wgResult.Success)
            {
                // Failed to query wg
                var populatedJoined = wgResult.Data.PopulatedWorkbooks.SelectMany(x => mapWgToJoin[x]);
                var failedJoined = wgResult.Data.FailedWorkbooks.SelectMany(x => mapWgToJoin[x]);

                return new Result<IWorkbookViewLoaderResult<IJoinedWorkbook>>(wgResult,
                    new WorkbookViewLoaderResult<IJoinedWorkbook>(populatedJoined, failedJoined));
            }

            // Success. All workbooks populated.
            return Result<IWorkbookViewLoaderResult<IJoinedWorkbook>>.FromSuccessData(
                new WorkbookViewLoaderResult<IJoinedWorkbook>(workbooks, null));
        }

        /// <summary>
        /// Wraps the single workbook in a one-element array so it takes the same batch path; the
        /// null check gives an ArgumentNullException naming the parameter.
        /// </summary>
        public Task<IResult<IWorkbookViewLoaderResult<IRestIfWorkbook>>> LoadViewsAsync(IRestIfWorkbook workbook,
            CancellationToken cancel)
        {
            if (workbook == null) throw new ArgumentNullException(nameof(workbook));

            return this._restLoader.LoadAsync(new IRestIfWorkbook[] { workbook }, cancel);
        }

        public Task<IResult<IWorkbookViewLoaderResult<IWgIfWorkbook>>> LoadViewsAsync(IWgIfWorkbook workbook,
            CancellationToken cancel)
        {
            if (workbook == null) throw new ArgumentNullException(nameof(workbook));

            return this._wgLoader.LoadAsync(new IWgIfWorkbook[] { workbook }, cancel);
        }

        /// <summary>
        /// Single joined workbook, for which both items must be present. Unlike the batch overload,
        /// this asks each loader whether its item needs views before calling LoadAsync, so an item
        /// that already has views costs no call. REST is handled before WG. A failure on either
        /// side returns at once, with this workbook as the only failed entry and a null populated
        /// list.
        /// </summary>
        public async Task<IResult<IWorkbookViewLoaderResult<IJoinedWorkbook>>>
            LoadViewsAsync(IJoinedWorkbook workbook, CancellationToken cancel)
        {
            if (workbook == null) throw new ArgumentNullException(nameof(workbook));
            if (workbook.RestItem == null) throw new ArgumentNullException("workbook.RestItem");
            if (workbook.WgItem == null) throw new ArgumentNullException("workbook.WgItem");

            // Load the rest data
            if (this._restLoader.WorkbookNeedsPopulated(workbook.RestItem))
            {
                var result = await this._restLoader.LoadAsync(new IRestIfWorkbook[] { workbook.RestItem }, cancel);

                if (!result.Success)
                    return new Result<IWorkbookViewLoaderResult<IJoinedWorkbook>>(result,
                        new WorkbookViewLoaderResult<IJoinedWorkbook>(null, new IJoinedWorkbook[] { workbook }));
            }

            // Load the wg data
            if (this._wgLoader.WorkbookNeedsPopulated(workbook.WgItem))
            {
                var result = await this._wgLoader.LoadAsync(new IWgIfWorkbook[] { workbook.WgItem }, cancel);

                if (!result.Success)
                    return new Result<IWorkbookViewLoaderResult<IJoinedWorkbook>>(result,
                        new WorkbookViewLoaderResult<IJoinedWorkbook>(null, new IJoinedWorkbook[] { workbook }));
            }

            //Success
            return Result<IWorkbookViewLoaderResult<IJoinedWorkbook>>.FromSuccessData(
                new WorkbookViewLoaderResult<IJoinedWorkbook>(new IJoinedWorkbook[] { workbook }, null));
        }

        private IResult<IWorkbookViewLoaderResult<TWorkbook>> FailedWorkbooks<TWorkbook>(IResult result,
            IEnumerable<TWorkbook> failedWorkbooks)
        {
            return new Result<IWorkbookViewLoaderResult<TWorkbook>>(result,
                new WorkbookViewLoaderResult<TWorkbook>(null, failedWorkbooks));
        }

        private IResult<IWorkbookViewLoaderResult<TWorkbook>> FailedWorkbooks<TWorkbook>(IResult result,
            IEnumerable<TWorkbook> populatedWorkbooks, IEnumerable<TWorkbook> failedWorkbooks)
        {
            return new Result<IWorkbookViewLoaderResult<TWorkbook>>(result,
                new WorkbookViewLoaderResult<TWorkbook>(populatedWorkbooks, failedWorkbooks));
        }

        private IResult<IWorkbookViewLoaderResult<TWorkbook>> SuccessWorkbooks<TWorkbook>(
            IEnumerable<TWorkbook> populatedWorkbooks)
        {
            return Result<IWorkbookViewLoaderResult<TWorkbook>>.FromSuccessData(
                new WorkbookViewLoaderResult<TWorkbook>(populatedWorkbooks, null));
        }

        /// <summary>
        /// Generic loop shared by the REST and WG loaders. The interface type parameters are what
        /// callers pass in and get back. The class parameters are the concrete serialization types
        /// that views are written onto, and both input workbooks and fetched views must be
        /// instances of them.
        /// </summary>
        public abstract class BaseLoader<TWorkbookInterface, TWorkbookClass, TViewInterface, TViewClass>
            where TWorkbookClass : class, TWorkbookInterface
            where TViewClass : class, TViewInterface
        {
            /// <summary>
            /// Decides whether LoadAsync must fetch views; a false answer makes the workbook count
            /// as populated with no request.
            /// </summary>
            public abstract bool WorkbookNeedsPopulated(TWorkbookInterface workbook);

            protected abstract void AssignViewsToWorkbookAsync(TWorkbookClass workbook, TViewClass[] views);

            /// <summary>
            /// Supplied by concrete loaders to fetch one workbook's views; its result becomes one
            /// of the per-workbook results that LoadAsync combines.
            /// </summary>
            protected abstract Task<IResult<TViewInterface[]>> GetViewsForWorkbookAsync(TWorkbookClass workbook,
                CancellationToken cancel);

            /// <summary>
            /// Requests run one at a time, each awaited before the next workbook starts. For
            /// example, take three workbooks: one already has views, and two are fetched, of which
            /// one fails. That gives two populated, one failed and two collected results, so an
            /// AggregateResult is returned.
            /// </summary>
            public async Task<IResult<IWorkbookViewLoaderResult<TWorkbookInterface>>> LoadAsync(
                IEnumerable<TWorkbookInterface> workbooks, CancellationToken cancel)
            {
                // Assert correct types (wg server and wg server rest SDK only support these types)
                if (workbooks == null) throw new ArgumentNullException(nameof(workbooks));
                // ToList forces every cast before any request, so a workbook of the wrong type
                // throws ServerSdkException before anything is fetched or changed. A null element
                // passes through as null and then makes WorkbookNeedsPopulated throw.
                var wbClasses = workbooks.Select(x => AssertSupportedWorkbookType<TWorkbookClass>(x)).ToList();

                // Async requests
                var results = new List<IResult<IWorkbookViewLoaderResult<TWorkbookInterface>>>(wbClasses.Count);
                var populatedWorkbooks = new List<TWorkbookInterface>();
                var failedWorkbooks = new List<TWorkbookInterface>();

                foreach (var w in wbClasses)
                {
                    // the workbook doesn't need populated.
                    if (!WorkbookNeedsPopulated(w))
                    {
                        populatedWorkbooks.Add(w);
                        continue;
                    }

                    // Load the views for the workbook
                    var result = await this.GetViewsForWorkbookAsync(w, cancel);
                    // Only the outcome is kept here, with null data; the combined populated and
                    // failed lists are attached after the loop.
                    results.Add(new Result<IWorkbookViewLoaderResult<TWorkbookInterface>>(result, null));

                    //Throw view data back onto the workbook
                    if (result.Success)
                    {
                        // Assert;
                        var views = result.Data.Select(x => AssertSupportedViewType<TViewClass>(x)).ToArray();

                        // Load
                        this.AssignViewsToWorkbookAsync(w, views);

                        // Add
                        populatedWorkbooks.Add(w);
                    }
                    else
                    {
                        // A failed fetch leaves this workbook's views unchanged and does not stop
                        // the loop, so the remaining workbooks are still requested.
                        failedWorkbooks.Add(w);
                    }
                }
                
                // No request went out (empty input, or every workbook already had views); this
                // returns success with the lists gathered above.
                if (results.Count == 0) return Result<IWorkbookViewLoaderResult<TWorkbookInterface>>.FromSuccessData(
                    new WorkbookViewLoaderResult<TWorkbookInterface>(populatedWorkbooks, failedWorkbooks));

                // A single collected result is wrapped directly, while two or more go into an
                // AggregateResult; both carry the same populated and failed lists.
                return results.Count == 1
                    ? new Result<IWorkbookViewLoaderResult<TWorkbookInterface>>(results[0],
                        new WorkbookViewLoaderResult<TWorkbookInterface>(populatedWorkbooks, failedWorkbooks))
                    : new AggregateResult<IWorkbookViewLoaderResult<TWorkbookInterface>>(results,
                        new WorkbookViewLoaderResult<TWorkbookInterface>(populatedWorkbooks, failedWorkbooks));
            }

            private static TExpected AssertSupportedWorkbookType<TExpected>(object workbook)
                where TExpected : class
            {
                return AssertSupportedType<TExpected>(workbook,
                    $"Unable to load views for the specified workbook. Workbook must be an instance that was created by the Server SDK.");
            }

            /// <summary>
            /// Applied to each fetched view after a successful request. A view of another type
            /// throws and aborts LoadAsync partway, and workbooks handled earlier in the loop keep
            /// the views already assigned to them.
            /// </summary>
            private static TExpected AssertSupportedViewType<TExpected>(object view)
                where TExpected : class
            {
                return AssertSupportedType<TExpected>(view,
                    $"Unable to load views for the specified workbook. Loader must return view instances that were created by the Server SDK.");
            }

            /// <summary>
            /// A null input is returned as null rather than rejected. Any other object that is not
            /// a TExpected throws ServerSdkException naming the actual and expected full type
            /// names.
            /// </summary>
            private static TExpected AssertSupportedType<TExpected>(object obj, string errorMessage) where TExpected : class
            {
                if (obj == null) return default;

                var t = obj as TExpected;
                if (t == null) 
                    throw new ServerSdkException(
                        $"{errorMessage}\nActual Type: {obj.GetType().FullName}\nExpected Type: {typeof(TExpected).FullName}");

                return t;
            }
        }

        /// <summary>
        /// WG side of the loop, bound to the WG serialization Workbook and View classes; concrete
        /// subclasses still supply GetViewsForWorkbookAsync.
        /// </summary>
        public abstract class BaseWgLoader : BaseLoader<IWgIfWorkbook, Workbook, IWgIfView, View>
        {
            protected override void AssignViewsToWorkbookAsync(Workbook workbook, View[] views)
            {
                if (workbook == null) throw new ArgumentNullException(nameof(workbook));
                if (views == null) throw new ArgumentNullException(nameof(views));
                // Creates the views container on first use so the array can be stored. An existing
                // container is kept, and only its Views array is replaced, not merged.
                if (workbook.Views == null) workbook.Views = new WgViewsType();

                workbook.Views.Views = views;
            }

            public override bool WorkbookNeedsPopulated(IWgIfWorkbook workbook)
            {
                if (workbook == null) throw new ArgumentNullException(nameof(workbook));

                // IsNullOrEmpty on the workbook's views is the only test, so LoadAsync does not
                // fetch again for a workbook that already holds views.
                return workbook.Views.IsNullOrEmpty();
            }
        }

        /// <summary>
        /// REST counterpart of BaseWgLoader, bound to the REST WorkbookType and ViewType; its
        /// assignment and check mirror the WG ones.
        /// </summary>
        public abstract class BaseRestLoader : BaseLoader<IRestIfWorkbook, Rest.Serialization.Workbooks.WorkbookType, IRestIfView, RestViewsType.ViewType>
        {
            protected override void AssignViewsToWorkbookAsync(Rest.Serialization.Workbooks.WorkbookType workbook, RestViewsType.ViewType[] views)
            {
                if (workbook == null) throw new ArgumentNullException(nameof(workbook));
                if (views == null) throw new ArgumentNullException(nameof(views));
                // As on the WG side, the container is created if it is missing and its array is
                // replaced wholesale.
                if (workbook.Views == null) workbook.Views = new RestViewsType();

                workbook.Views.Views = views;
            }

            public override bool WorkbookNeedsPopulated(IRestIfWorkbook workbook)
            {
                if (workbook == null) throw new ArgumentNullException(nameof(workbook));

                return workbook.Views.IsNullOrEmpty();
            }
        }
    }
}

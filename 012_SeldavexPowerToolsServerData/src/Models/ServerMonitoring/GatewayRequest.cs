using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Net;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Type that represents a gateway request archived in a Tableau environment's repository
    /// </summary>
    public partial class GatewayRequest : Identifiable<long>, ITableauRequestId, IInvalidatableArchivedModel, IRootArchiveModel, ILinkedToTableauUser
    {
        /// <summary>
        /// Backing fields let the timestamp accessors normalise the DateTime kind to UTC on both
        /// read and write, so values loaded from the database come back as UTC.
        /// </summary>
        private DateTime? _startTimestampUtc;
        private DateTime? _endTimestampUtc;
        private DateTime _insertedAtTimestampUtc;
        /// <summary>
        /// Cached parse of IPAddressValue. It is rebuilt lazily on the first read after the byte
        /// value is loaded.
        /// </summary>
        private IPAddress _parsedIPAddress;
        private IPAddress _parsedXForwardedForIPAddress;

        /// <summary>
        /// Unique ID for instance
        /// </summary>
        public override long Id { get; set; }

        /// <summary>
        /// The initial load request baseline that this instance is an initial load request for 
        /// </summary>
        public InitialLoadRequestBaseline InitialLoadRequestBaseline { get; protected set; }

        /// <summary>
        /// Identifies the initial load request baseline that this instance is an initial load request for 
        /// </summary>
        public long? InitialLoadRequestBaselineId { get; set; }

        /// <summary>
        /// Category defining the Outcome of the Initial Load Request Analyzer
        /// </summary>
        public InitialLoadRequestCategory? InitialLoadRequestCategory { get; protected set; }

        /// <summary>
        /// Reason for the Category defining the Outcome of the Initial Load Request Analyzer
        /// </summary>
        public string InitialLoadRequestCategoryReason { get; protected set; }

        /// <summary>
        /// Method that sets the InitialLoadRequestCategory + InitialLoadRequestCategoryReason.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="reason"></param>
        public void SetInitialLoadRequestCategory(InitialLoadRequestCategory category, InitialLoadRequestCategoryReason reason)
        {
            // Green is the only category allowed without a reason. Any other category with a null
            // reason throws before either property is touched, so a failed call leaves the
            // previous category and reason intact.
            if (category != Common.Models.InitialLoadRequestCategory.Green && reason == null)
            {
                throw new InvalidOperationException("Must have reason if category is not green");
            }

            InitialLoadRequestCategory = category;

            // The reason is stored as its string form, so a Green call with no reason clears any
            // reason left from an earlier non-green rating.
            InitialLoadRequestCategoryReason = reason?.ToString();
        }

        #region Serialized properties

        /// <summary>
        /// UTC timestamp of when request execution started
        /// </summary>
        /// <remarks>
        /// Can be null if a timeout is detected by worker (as the timeout can happen before logging happens)
        /// </remarks>
        public DateTime? StartTimestampUtc
        {
            // Reads also pass through EnsureUtcKind, so a value materialised without UTC kind is
            // still reported as UTC.
            get { return _startTimestampUtc.EnsureUtcKind(); }
            set { _startTimestampUtc = value?.EnsureUtcKind(); }
        }

        /// <summary>
        /// UTC timestamp of when request execution ended
        /// </summary>
        /// <remarks>
        /// Can be null if a timeout is detected by worker (as the timeout can happen before logging happens)
        /// </remarks>
        public DateTime? EndTimestampUtc
        {
            get { return _endTimestampUtc.EnsureUtcKind(); }
            set { _endTimestampUtc = value?.EnsureUtcKind(); }
        }

        /// <summary>
        /// Server environment 
        /// </summary>
        public virtual ServerEnvironment Environment { get; set; }

        /// <summary>
        /// The ID of the environment in which this request occurred
        /// </summary>
        public int EnvironmentId { get; set; }

        /// <summary>
        /// The process that fulfilled the request
        /// </summary>
        /// <remarks>
        /// Can be null if a timeout is detected by worker (as the process can't be known if worker timed out)
        /// </remarks>
        public TableauProcess TableauProcess { get; set; }

        /// <summary>
        /// The ID of the process that fulfilled the request
        /// </summary>
        /// <remarks>
        /// Can be null if a timeout is detected by worker (as the process can't be known if worker timed out)
        /// </remarks>
        public int? TableauProcessId { get; set; }

        /// <summary>
        /// View requested (if any)
        /// </summary>
        public TableauView TableauView { get; set; }

        /// <summary>
        /// ID of the view being requested (if view is being requested)
        /// </summary>
        public long? TableauViewId { get; set; }

        /// <summary>
        /// Duration that the request took to perform
        /// </summary>
        /// <remarks>
        /// Generated on insert in database
        /// </remarks>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// UTC time of when request was inserted into the database
        /// </summary>
        /// <remarks>
        /// Generated on insert in database
        /// </remarks>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime InsertedAtTimestampUtc
        {
            // Non-nullable, so the setter calls EnsureUtcKind directly without the
            // null-conditional used for the start and end timestamps.
            get { return _insertedAtTimestampUtc.EnsureUtcKind(); }
            set { _insertedAtTimestampUtc = value.EnsureUtcKind(); }
        }

        /// <summary>
        /// Type of path being requested
        /// </summary>
        public GatewayRequestType RequestType { get; set; }

        /// <summary>
        /// Url being requested
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// HTTP method of the request
        /// </summary>
        public string HttpMethod { get; set; }

        /// <summary>
        /// Username of the Tableau user that is responsible for the request
        /// </summary>
        [TableauUsernameMaxLength]
        public string TableauUsername { get; set; }

        /// <summary>
        /// Local domain for the Tableau user that is responsible for the request
        /// </summary>
        [TableauDomainMaxLength]
        public string TableauUserDomain { get; set; }

        /// <summary>
        /// The Tableau site that is being requested
        /// </summary>
        public TableauSite TableauSite { get; set; }

        /// <summary>
        /// Identifier of site being requested
        /// </summary>
        public long? TableauSiteId { get; set; }

        /// <summary>
        /// Type of request VizQL is being asked to perform
        /// </summary>
        public VizQLRequestType VizQLRequestType { get; set; }

        /// <summary>
        /// IP address of requester as byte array
        /// </summary>
        [Column(nameof(IPAddress))]
        public byte[] IPAddressValue { get; set; }

        /// <summary>
        /// IP address of requester's originating IP
        /// </summary>
        [Column(nameof(XForwardedForIPAddress))]
        public byte[] XForwardedForIPAddressValue { get; set; }

        /// <summary>
        /// Port number of requester
        /// </summary>
        public int? Port { get; set; }

        /// <summary>
        /// HTTP response code of the request
        /// </summary>
        public int? ResponseCode { get; set; }

        /// <summary>
        /// Byte length of the request content (if applicable)
        /// </summary>
        public long? RequestContentLength { get; set; }

        /// <summary>
        /// Byte length of the response content
        /// </summary>
        public long? ResponseContentLength { get; set; }

        /// <summary>
        /// Tableau-assigned ID of request
        /// </summary>
        [TableauRequestIdMaxLength]
        public string TableauRequestId { get; set; }

        /// <summary>
        /// Session identifier (for VizQL requests)
        /// </summary>
        public long? VizQLSessionId { get; set; }

        /// <summary>
        /// Type of view request
        /// </summary>
        public ViewRequestType ViewRequestType { get; set; }

        /// <summary>
        /// UTC timestamp of when the model was invalidated for archiving
        /// </summary>
        public DateTime ArchiveInvalidatedTimestampUtc { get; set; }

        /// <summary>
        /// UTC timestamp of when this model was archived
        /// </summary>
        /// <remarks>
        /// If null, instance has not been archived and does not represent any valid data
        /// </remarks>
        public DateTime? ArchivedTimestampUtc { get; set; }

        #endregion Serialized properties

        #region Navigational properties

        /// <summary>
        /// Navigation that pairs with VizQLSessionId.
        /// </summary>
        public VizQLSession VizQLSession { get; set; }

        #endregion Navigational properties

        /// <summary>
        /// Calculate the duration of the response
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetResponseTime()
        {
            // Either end can be missing when the worker detected a timeout. In that case the
            // response time is reported as zero rather than throwing. For example, start 10:00:00
            // and end 10:00:03 give 3 seconds, and a null end gives 0.
            if (StartTimestampUtc == null || EndTimestampUtc == null)
            {
                return TimeSpan.Zero;
            }
            return EndTimestampUtc.Value.Subtract(StartTimestampUtc.Value);
        }

        #region Not mapped

        /// <summary>
        /// IP address of requester
        /// </summary>
        [NotMapped]
        public IPAddress IPAddress
        {
            get
            {
                // The byte column is the source of truth. When it is null the result is null even
                // if a parsed value was cached earlier.
                if (IPAddressValue == null) return null;

                // The parse happens once and is then cached. If IPAddressValue is later assigned
                // directly, the cached address is not refreshed and can go stale.
                return _parsedIPAddress ?? (_parsedIPAddress = new IPAddress(IPAddressValue));
            }
            set
            {
                // Null clears both the cache and the stored bytes, so the two always agree after a
                // set.
                if (value == null)
                {
                    _parsedIPAddress = null;
                    IPAddressValue = null;
                    return;
                }

                _parsedIPAddress = value;

                // GetAddressBytes gives 4 bytes for IPv4 and 16 for IPv6. The IPAddress(byte[])
                // constructor accepts both lengths on the way back.
                IPAddressValue = value.GetAddressBytes();
            }
        }

        /// <summary>
        /// IP address of requester's originating IP
        /// </summary>
        [NotMapped]
        public IPAddress XForwardedForIPAddress
        {
            get
            {
                if (XForwardedForIPAddressValue == null) return null;

                // Same lazy caching as IPAddress. Assigning XForwardedForIPAddressValue directly
                // does not invalidate the cached address.
                return _parsedXForwardedForIPAddress ?? (_parsedXForwardedForIPAddress = new IPAddress(XForwardedForIPAddressValue));
            }
            set
            {
                if (value == null)
                {
                    _parsedXForwardedForIPAddress = null;
                    XForwardedForIPAddressValue = null;
                    return;
                }

                _parsedXForwardedForIPAddress = value;

                XForwardedForIPAddressValue = value.GetAddressBytes();
            }
        }

        #endregion

        #region Property backed navigational properties

        /// <summary>
        /// The collection is created on first access, so callers never see null even when it was
        /// not loaded or assigned.
        /// </summary>
        private ICollection<TableauDataQueryExecution> _dataQueryExecutions;

        /// <summary>
        /// The data query executions associated with this request.
        /// </summary>
        public virtual ICollection<TableauDataQueryExecution> DataQueryExecutions { get => _dataQueryExecutions ?? (_dataQueryExecutions = new HashSet<TableauDataQueryExecution>()); set => _dataQueryExecutions = value; }

        #endregion Property backed navigational properties

        #region Sorters

        /// <summary>
        /// Sorter for request start
        /// </summary>
        public static SorterKey<GatewayRequest, DateTime?> StartTimestampUtcSorter { get; } = new SorterKey<GatewayRequest, DateTime?>(x => x.StartTimestampUtc, "start");

        /// <summary>
        /// Sorter for request duration
        /// </summary>
        public static SorterKey<GatewayRequest, TimeSpan> DurationSorter { get; } = new SorterKey<GatewayRequest, TimeSpan>(x => x.Duration, "duration");

        /// <summary>
        /// Sorter for request username
        /// </summary>
        public static SorterKey<GatewayRequest, string> TableauUsernameSorter { get; } = new SorterKey<GatewayRequest, string>(x => x.TableauUsername, "username");

        /// <summary>
        /// Sorts by the analyzer outcome. The category is nullable, so requests that have not been
        /// rated carry a null key.
        /// </summary>
        public static SorterKey<GatewayRequest, InitialLoadRequestCategory?> InitialLoadRequestCategorySorter { get; } = new SorterKey<GatewayRequest, InitialLoadRequestCategory?>(x => x.InitialLoadRequestCategory, "initialLoadRequestCategory");

        #endregion

        /// <summary>
        /// Explicit interface member. Guard throws when the start timestamp is null, which can
        /// happen for requests that timed out in the worker.
        /// </summary>
        [NotMapped]
        DateTime ITableauRequestId.TimestampUtc => (DateTime)Guard.AgainstNull(StartTimestampUtc, nameof(StartTimestampUtc));
    }
}

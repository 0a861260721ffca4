/*
 * Maps a view inside a workbook to its database row, and adds helpers that judge the state of the
 * whole chain from the view up through the workbook, container and site. Setting ContentUrl also
 * derives ContentUrlViewSegment, and the graph-facing interface prefers that segment.
 * UpdateWithManualChangeTracking merges a scraped view into this tracked one and rebuilds the full
 * content URL from the stored workbook's URL through GetFullContentUrl. The extension methods walk
 * the chain through GetWorkbookOrNull and the workbook's GetSiteOrNull, so an unset navigation
 * counts as missing instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.DataAnnotations;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

// ReSharper disable AssignNullToNotNullAttribute

namespace Seldavex.PowerTools.Server.Data.Models
{

    public partial class TableauView : Identifiable<long>, ITableauView, ITableauViewGraphContentUrl, IInvalidatableArchivedModel, IRootArchiveModel
    {
        private string _contentUrl;
        private TableauWorkbook _workbook;
        private ICollection<InitialLoadRequestBaseline> _baselines;
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override long Id { get; set; }
        public long WorkbookId { get; set; }
        public TableauWorkbook Workbook
        {
            get
            {
                return _workbook ??
                       throw new UninitializedPropertyException(nameof(Workbook));
            }
            set => _workbook = value;
        }

        public Guid? TableauViewLuid { get; set; }
        public int? TableauViewId { get; set; }

        public virtual ICollection<InitialLoadRequestBaseline> Baselines { get => _baselines ??= new HashSet<InitialLoadRequestBaseline>(); set => _baselines = value; }

        /// <summary>
        /// Keeps only enabled baselines. SingleOrDefault gives null when none is enabled and throws
        /// InvalidOperationException when two or more are.
        /// </summary>
        [NotMapped]
        public virtual InitialLoadRequestBaseline CurrentBaseline => Baselines.AsQueryable().Where(x => x.Enabled).SingleOrDefault();

        [UrlMaxLength]
        public string ContentUrl
        {
            get => _contentUrl;
            // Keeps ContentUrlViewSegment in step with the URL by taking the text after the last
            // slash, so 'Sales/sheets/Overview' gives 'Overview'. A value without a slash is
            // copied whole, because LastIndexOf returns -1 and the start becomes 0. Null clears
            // both properties.
            set
            {
                if (value == null)
                {
                    _contentUrl = ContentUrlViewSegment = null;
                }
                else
                {
                    _contentUrl = value;

                    ContentUrlViewSegment = _contentUrl?.Substring(_contentUrl.LastIndexOf("/", StringComparison.Ordinal) + 1);
                }
            }
        }

        /// <summary>
        /// Graph consumers see the segment when there is one, and fall back to the full URL only
        /// when the segment is null.
        /// </summary>
        string ITableauGraphContentUrl.ContentUrl => this.ContentUrlViewSegment ?? this.ContentUrl;

        public string ContentUrlViewSegment { get; set; }

        [TableauViewNameMaxLength]
        public string Name { get; set; }

        public bool IsDeleted { get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public bool IsPopulated { get; set; }

        public DateTime ArchiveInvalidatedTimestampUtc { get; set; }

        public DateTime? ArchivedTimestampUtc { get; set; }

        public TableauViewSummary Summary { get; set; }

        public static SorterKey<TableauView, string> NameSorter { get; } = new SorterKey<TableauView, string>(x => x.Name, "view");

        [NotMapped]
        ITableauWorkbook ITableauView.Workbook => this.Workbook;

        public override string ToString() =>
            $"{Name} (ID: {Id}, URL: {ContentUrl})";

        /// <summary>
        /// Both arguments must pass the Guard checks against null, empty or whitespace. A view URL
        /// without the ordinal, case-sensitive text '/sheets/' gets the workbook prefix, so
        /// ('Sales', 'Overview') gives 'Sales/sheets/Overview', while 'Sales/sheets/Overview' is
        /// returned as given.
        /// </summary>
        public static string GetFullContentUrl(string workbookContentUrl, string viewContentUrl)
        {
            Guard.AgainstNullEmptyOrWhiteSpace(workbookContentUrl, nameof(workbookContentUrl));
            Guard.AgainstNullEmptyOrWhiteSpace(viewContentUrl, nameof(viewContentUrl));

            // In Tableau Server 2019.1, TS API changed and started returning value of the model's 
            // ContentUrlViewSegment property instead of ContentUrl.  Fixing that behavior would require
            // more extensive change with long response time.
            // Detecting that spurious value and translating it back into the the correct view content URL
            // as a middle-ground solution.
            if (!viewContentUrl.Contains("/sheets/", StringComparison.Ordinal))
            {
                return workbookContentUrl + "/sheets/" + viewContentUrl;
            }

            return viewContentUrl;
        }

        public void UpdateWithManualChangeTracking(Interfaces.IDbEntityManualChangeTracker changeTracker, Microsoft.Extensions.Logging.ILogger log, TableauView scraped, TableauWorkbook dbWorkbook)
        {
            if (this.Name != scraped.Name)
            {
                this.Name = scraped.Name;
                changeTracker.MarkPropertyModified(this, p => p.Name);
            }

            // A dbWorkbook whose Id is 0 or below, such as the default before the database assigns
            // one, leaves WorkbookId unchanged.
            if (this.WorkbookId != dbWorkbook.Id && dbWorkbook.Id > 0)
            {
                this.WorkbookId = dbWorkbook.Id;
                changeTracker.MarkPropertyModified(this, p => p.WorkbookId);
            }

            // A null or empty scraped URL yields null, which clears both ContentUrl and its
            // segment. Otherwise dbWorkbook.ContentUrl must be non-blank to pass the guard in
            // GetFullContentUrl.
            var fullContentUrl = !string.IsNullOrEmpty(scraped.ContentUrl)
                ? GetFullContentUrl(dbWorkbook.ContentUrl, scraped.ContentUrl)
                : null;

            if (!StringComparer.Ordinal.Equals(this.ContentUrl, fullContentUrl))
            {
                this.ContentUrl = fullContentUrl;
                changeTracker.MarkPropertyModified(this, p => p.ContentUrl);
                // The segment is reported as well, because the ContentUrl setter rewrote it too.
                changeTracker.MarkPropertyModified(this, p => p.ContentUrlViewSegment);
            }

            // A null scraped identifier keeps the stored one.
            if (scraped.TableauViewId != null && this.TableauViewId != scraped.TableauViewId)
            {
                this.TableauViewId = scraped.TableauViewId;
                changeTracker.MarkPropertyModified(this, p => p.TableauViewId);
            }

            if (scraped.TableauViewLuid != null && this.TableauViewLuid != scraped.TableauViewLuid)
            {
                this.TableauViewLuid = scraped.TableauViewLuid;
                changeTracker.MarkPropertyModified(this, p => p.TableauViewLuid);
            }

            // Seeing the view in a scrape revives one previously marked deleted.
            if (this.IsDeleted)
            {
                this.IsDeleted = false;
                changeTracker.MarkPropertyModified(this, p => p.IsDeleted);
            }
        }

        public void MarkDeletedWithManualChangeTracking(Interfaces.IDbEntityManualChangeTracker changeTracker)
        {
            if (this.IsDeleted)
                return;

            this.IsDeleted = true;
            changeTracker.MarkPropertyModified(this, p => p.IsDeleted);
        }

        /// <summary>
        /// Turns the throwing Workbook getter into a null result, so the extension methods can
        /// treat an unset workbook as absent.
        /// </summary>
        public TableauWorkbook GetWorkbookOrNull()
        {
            try
            {
                return this.Workbook;
            }
            catch (UninitializedPropertyException)
            {
                return null;
            }
        }
    }

    public static class TableauViewExtensions
    {
        /// <summary>
        /// Requires every level to exist and be populated, except the container, which may be null.
        /// For a null container the negated lifted value is null, and ?? false stops the check from
        /// returning. A null view, workbook or site gives false.
        /// </summary>
        public static bool GetIsFullyPopulated(this TableauView v)
        {
            if (v?.IsPopulated != true)
                return false;

            var w = v.GetWorkbookOrNull();
            if (w?.IsPopulated != true)
                return false;

            if (!w.Container?.IsPopulated ?? false)
                return false;

            if (!(w.GetSiteOrNull()?.IsPopulated ?? false))
                return false;

            return true;
        }

        /// <summary>
        /// Fails only on a level that is present, not populated and not deleted. Missing and
        /// deleted levels pass. v must not be null, since its flags are read directly.
        /// </summary>
        public static bool GetIsFullyPopulatedAllowingNulls(this TableauView v)
        {
            if (!v.IsPopulated && !v.IsDeleted)
                return false;

            var w = v.GetWorkbookOrNull();
            if (w?.IsPopulated == false && w?.IsDeleted == false)
                return false;

            var c = w?.Container;
            if (c?.IsPopulated == false && c?.IsDeleted == false)
                return false;

            var s = w?.GetSiteOrNull();
            if (s?.IsPopulated == false && s?.IsDeleted == false)
                return false;

            return true;
        }

        /// <summary>
        /// Returns true as soon as the view or any present ancestor is deleted. Missing levels
        /// count as not deleted.
        /// </summary>
        public static bool HasDeletedGraphObjects(this TableauView v)
        {
            if (v.IsDeleted)
                return true;

            var w = v.GetWorkbookOrNull();
            if (w?.IsDeleted == true)
                return true;

            if (w?.Container?.IsDeleted == true)
                return true;

            if (w?.GetSiteOrNull()?.IsDeleted == true)
                return true;

            return false;
        }
    }
}

/*
 * Maps a workbook to its database row. It ties the workbook to a required site, an optional
 * container, its views and its owner fields, and its timestamps pass through EnsureUtcKind on
 * every read and write. UpdateWithManualChangeTracking merges a scraped workbook into this tracked
 * instance, copying differing values and reporting each changed property to the change tracker.
 * MarkDeletedWithManualChangeTracking flags a workbook the scrape did not see. The Site navigation
 * throws when unset, and GetSiteOrNull turns that into null for callers such as the view extension
 * methods that walk up to the site.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.DataAnnotations;

// ReSharper disable AssignNullToNotNullAttribute

namespace Seldavex.PowerTools.Server.Data.Models
{
    public partial class TableauWorkbook : Identifiable<long>, ITableauWorkbook, ITableauContainerContent, IInvalidatableArchivedModel, IOwnedByTableauUser
    {
        private TableauSite _site;
        private DateTime? _createdTimestampUtc;
        private DateTime? _updatedTimestampUtc;
        private ICollection<TableauView> _views;
        private DateTime _archiveInvalidatedTimestampUtc;
        private DateTime? _lastSuccessfulExtractRefreshJobCreatedAt;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override long Id { get; set; }
        /// <summary>
        /// ContainerId is nullable and Container has no throwing getter, so a workbook may sit
        /// outside any container, and Container then simply reads as null.
        /// </summary>
        public long? ContainerId { get; set; }
        public TableauContainer Container { get; set; }
        public long SiteId { get; set; }
        /// <summary>
        /// Throws UninitializedPropertyException instead of returning null when nothing has been
        /// assigned. SiteId stays readable either way.
        /// </summary>
        public TableauSite Site
        {
            get
            {
                return _site ??
                       throw new UninitializedPropertyException(nameof(Site));
            }

            set => _site = value;
        }
        public Guid? TableauWorkbookLuid { get; set; }
        public int? TableauWorkbookId { get; set; }

        [UrlMaxLength]
        public string ContentUrl { get; set; }

        [TableauWorkbookNameMaxLength]
        public string Name { get; set; }

        [TableauUsernameMaxLength]
        public string OwnerUsername { get; set; }

        [TableauDomainMaxLength]
        public string OwnerUserDomain { get; set; }

        /// <summary>
        /// Each timestamp passes through EnsureUtcKind on both set and get, whichever path assigned
        /// it.
        /// </summary>
        public DateTime? CreatedTimestampUtc
        {
            get => _createdTimestampUtc.EnsureUtcKind();
            set => _createdTimestampUtc = value.EnsureUtcKind();
        }

        public DateTime? UpdatedTimestampUtc
        {
            get => _updatedTimestampUtc.EnsureUtcKind();
            set => _updatedTimestampUtc = value.EnsureUtcKind();
        }

        public static SorterKey<TableauWorkbook, string> NameSorter { get; } = new SorterKey<TableauWorkbook, string>(x => x.Name, "workbook");

        /// <summary>
        /// Pairs a selector with a string key. This key sorts on UpdatedTimestampUtc under the name
        /// 'published'.
        /// </summary>
        public static SorterKey<TableauWorkbook, DateTime?> UpdatedTimestampUtcSorter { get; } =
            new SorterKey<TableauWorkbook, DateTime?>(x => x.UpdatedTimestampUtc, "published");

        public static SorterKey<TableauWorkbook, string> OwnerUsernameSorter { get; } =
            new SorterKey<TableauWorkbook, string>(x => x.OwnerUsername, "username");

        public virtual ICollection<TableauView> Views
        {
            get => _views ??= new HashSet<TableauView>();
            set => _views = value;
        }

        public bool IsDeleted { get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public bool IsPopulated { get; set; }

        public DateTime ArchiveInvalidatedTimestampUtc
        {
            get => _archiveInvalidatedTimestampUtc.EnsureUtcKind();
            set => _archiveInvalidatedTimestampUtc = value.EnsureUtcKind();
        }

        /// <summary>
        /// These explicit implementations expose the navigations as interface types. NotMapped
        /// keeps Entity Framework from mapping them as extra properties. Reading Site through the
        /// interface still throws when unset.
        /// </summary>
        [NotMapped]
        ITableauContainer ITableauContainerContent.Container => Container;

        [NotMapped]
        ITableauContainer ITableauWorkbook.Container => Container;

        [NotMapped]
        ITableauSite ITableauSiteContent.Site => Site;

        public DateTime? LastSuccessfulExtractRefreshJobCreatedAt
        {
            get => _lastSuccessfulExtractRefreshJobCreatedAt.EnsureUtcKind();
            set => _lastSuccessfulExtractRefreshJobCreatedAt = value.EnsureUtcKind();
        }

        public override string ToString() =>
            $"{Name} (ID: {Id}, URL: {ContentUrl})";

        public void MarkDeletedWithManualChangeTracking(Interfaces.IDbEntityManualChangeTracker changeTracker)
        {
            if (this.IsDeleted)
                return;

            this.IsDeleted = true;
            changeTracker.MarkPropertyModified(this, p => p.IsDeleted);
        }

        public void UpdateWithManualChangeTracking(Interfaces.IDbEntityManualChangeTracker changeTracker, Microsoft.Extensions.Logging.ILogger log, TableauWorkbook scraped)
        {
            // A scraped SiteId of 0 or below is ignored, so the stored site is kept.
            if (this.SiteId != scraped.SiteId && scraped.SiteId > 0)
            {
                this.SiteId = scraped.SiteId;
                changeTracker.MarkPropertyModified(this, p => p.SiteId);
            }

            // ContainerId is copied even when it is null, so a scrape without a container detaches
            // the workbook from its current one.
            if (this.ContainerId != scraped.ContainerId)
            {
                this.ContainerId = scraped.ContainerId;
                changeTracker.MarkPropertyModified(this, p => p.ContainerId);
            }

            if (this.Name != scraped.Name)
            {
                this.Name = scraped.Name;
                changeTracker.MarkPropertyModified(this, p => p.Name);
            }

            if (this.ContentUrl != scraped.ContentUrl)
            {
                this.ContentUrl = scraped.ContentUrl;
                changeTracker.MarkPropertyModified(this, p => p.ContentUrl);
            }

            // The comparison and the assignment both use the scraped value after EnsureUtcKind,
            // the same form this property's getter returns.
            if (this.CreatedTimestampUtc != scraped.CreatedTimestampUtc.EnsureUtcKind())
            {
                this.CreatedTimestampUtc = scraped.CreatedTimestampUtc.EnsureUtcKind();
                changeTracker.MarkPropertyModified(this, p => p.CreatedTimestampUtc);
            }

            if (this.UpdatedTimestampUtc != scraped.UpdatedTimestampUtc.EnsureUtcKind())
            {
                this.UpdatedTimestampUtc = scraped.UpdatedTimestampUtc.EnsureUtcKind();
                changeTracker.MarkPropertyModified(this, p => p.UpdatedTimestampUtc);
            }

            // Username and domain are compared and written as a pair. Both properties are reported
            // even when only one of them differed.
            if (this.OwnerUsername != scraped.OwnerUsername || this.OwnerUserDomain != scraped.OwnerUserDomain)
            {
                this.SetOwnerUsernameAndDomain(scraped.OwnerUsername, scraped.OwnerUserDomain);

                changeTracker.MarkPropertyModified(this, p => p.OwnerUsername);
                changeTracker.MarkPropertyModified(this, p => p.OwnerUserDomain);
            }

            // Seeing the workbook in a scrape revives one previously marked deleted.
            if (this.IsDeleted)
            {
                this.IsDeleted = false;
                changeTracker.MarkPropertyModified(this, p => p.IsDeleted);
            }

            // A null scraped identifier leaves the stored one unchanged.
            if (scraped.TableauWorkbookId != null && this.TableauWorkbookId != scraped.TableauWorkbookId)
            {
                this.TableauWorkbookId = scraped.TableauWorkbookId;
                changeTracker.MarkPropertyModified(this, p => p.TableauWorkbookId);
            }

            if (scraped.TableauWorkbookLuid != null && this.TableauWorkbookLuid != scraped.TableauWorkbookLuid)
            {
                this.TableauWorkbookLuid = scraped.TableauWorkbookLuid;
                changeTracker.MarkPropertyModified(this, p => p.TableauWorkbookLuid);
            }
        }

        /// <summary>
        /// Returns null instead of letting the UninitializedPropertyException from the Site getter
        /// escape.
        /// </summary>
        public TableauSite GetSiteOrNull()
        {
            try
            {
                return this.Site;
            }
            catch (UninitializedPropertyException)
            {
                return null;
            }
        }
    }
}

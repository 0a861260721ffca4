/*
 * An Entity Framework entity for a data source on a site, with optional container, owner, type
 * text and UTC timestamps. UpdateWithManualChangeTracking merges a scraped instance into this
 * tracked one and marks each property it changes. MarkDeletedWithManualChangeTracking soft-deletes
 * it, and the next update clears the flag again. Explicit interface members expose TableauSiteId,
 * Container and TableauSite under the interfaces' own names.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Server.Data.DataAnnotations;
namespace Seldavex.PowerTools.Server.Data.Models
{
    public class TableauDataSource : Identifiable<long>, ITableauDataSource, IOwnedByTableauUser
    {
        /// <summary>
        /// Every timestamp backing field is written and read through EnsureUtcKind.
        /// </summary>
        private DateTime? _createdTimestampUtc;
        private DateTime? _updatedTimestampUtc;
        private TableauSite _tableauSite;
        private DateTime? _lastSuccessfulExtractRefreshJobCreatedAt;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override long Id { get; set; }

        public long? ContainerId { get; set; }
        public long TableauSiteId { get; set; }
        /// <summary>
        /// These explicit implementations map the interface members onto this class's differently
        /// named properties.
        /// </summary>
        long ITableauSiteContent.SiteId => TableauSiteId;
        public TableauContainer Container { get; set; }
        ITableauContainer ITableauContainerContent.Container => Container;
        
        public Guid? TableauDataSourceLuid { get; set; }
        public int? TableauDataSourceId { get; set; }

        [UrlMaxLength]
        public string ContentUrl { get; set; }

        [TableauDataSourceNameMaxLength]
        public string Name { get; set; }

        [TableauUsernameMaxLength]
        public string OwnerUsername { get; set; }

        [TableauDomainMaxLength]
        public string OwnerUserDomain { get; set; }

        /// <summary>
        /// Both the getter and the setter pass through EnsureUtcKind, so a value is normalised
        /// whether it was assigned in code or loaded.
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

        [MaxLength(256)]
        public string DataSourceTypeValue { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// The database computes this value; the private setter keeps callers from assigning it.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public bool IsPopulated { get; private set; }

        public virtual TableauSite TableauSite
        {
            // Throws UninitializedPropertyException when read before the site is loaded or
            // assigned.
            get => _tableauSite ?? throw new UninitializedPropertyException(nameof(TableauSite));
            set => _tableauSite = value;
        }
        ITableauSite ITableauSiteContent.Site => this.TableauSite;

        public DateTime? LastSuccessfulExtractRefreshJobCreatedAt
        {
            get => _lastSuccessfulExtractRefreshJobCreatedAt.EnsureUtcKind();
            set => _lastSuccessfulExtractRefreshJobCreatedAt = value.EnsureUtcKind();
        }

        /// <summary>
        /// Fields are assigned and marked only when they differ. ContainerId, Name, ContentUrl,
        /// timestamps, owner and type text are copied even when the scraped value is null. Site,
        /// numeric id and Luid keep their stored values when the scraped one is unset.
        /// </summary>
        public void UpdateWithManualChangeTracking(IDbEntityManualChangeTracker changeTracker, ILogger log, TableauDataSource scraped)
        {
            // A scraped site id of 0 or less is treated as unset.
            if (TableauSiteId != scraped.TableauSiteId && scraped.TableauSiteId > 0)
            {
                TableauSiteId = scraped.TableauSiteId;
                changeTracker.MarkPropertyModified(this, p => p.TableauSiteId);
            }

            if (ContainerId != scraped.ContainerId)
            {
                ContainerId = scraped.ContainerId;
                changeTracker.MarkPropertyModified(this, p => p.ContainerId);
            }

            if (Name != scraped.Name)
            {
                Name = scraped.Name;
                changeTracker.MarkPropertyModified(this, p => p.Name);
            }

            if (ContentUrl != scraped.ContentUrl)
            {
                ContentUrl = scraped.ContentUrl;
                changeTracker.MarkPropertyModified(this, p => p.ContentUrl);
            }

            // The scraped timestamp is normalised with EnsureUtcKind both for the comparison and
            // for the stored value.
            if (CreatedTimestampUtc != scraped.CreatedTimestampUtc.EnsureUtcKind())
            {
                CreatedTimestampUtc = scraped.CreatedTimestampUtc.EnsureUtcKind();
                changeTracker.MarkPropertyModified(this, p => p.CreatedTimestampUtc);
            }

            if (UpdatedTimestampUtc != scraped.UpdatedTimestampUtc.EnsureUtcKind())
            {
                UpdatedTimestampUtc = scraped.UpdatedTimestampUtc.EnsureUtcKind();
                changeTracker.MarkPropertyModified(this, p => p.UpdatedTimestampUtc);
            }

            // Username and domain are treated as a pair: if either differs, both are set through
            // SetOwnerUsernameAndDomain and both are marked.
            if (OwnerUsername != scraped.OwnerUsername || OwnerUserDomain != scraped.OwnerUserDomain)
            {
                this.SetOwnerUsernameAndDomain(scraped.OwnerUsername, scraped.OwnerUserDomain);
                changeTracker.MarkPropertyModified(this, p => p.OwnerUsername);
                changeTracker.MarkPropertyModified(this, p => p.OwnerUserDomain);
            }

            if (DataSourceTypeValue != scraped.DataSourceTypeValue)
            {
                DataSourceTypeValue = scraped.DataSourceTypeValue;
                changeTracker.MarkPropertyModified(this, p => p.DataSourceTypeValue);
            }

            // A data source seen again in a scrape is no longer deleted.
            if (IsDeleted)
            {
                IsDeleted = false;
                changeTracker.MarkPropertyModified(this, p => p.IsDeleted);
            }

            // A null scraped id or Luid keeps the stored value, so neither is cleared here.
            if (scraped.TableauDataSourceId != null && TableauDataSourceId != scraped.TableauDataSourceId)
            {
                TableauDataSourceId = scraped.TableauDataSourceId;
                changeTracker.MarkPropertyModified(this, p => p.TableauDataSourceId);
            }

            if (scraped.TableauDataSourceLuid != null && TableauDataSourceLuid != scraped.TableauDataSourceLuid)
            {
                TableauDataSourceLuid = scraped.TableauDataSourceLuid;
                changeTracker.MarkPropertyModified(this, p => p.TableauDataSourceLuid);
            }
        }

        /// <summary>
        /// Already-deleted entities return early, so nothing is marked.
        /// </summary>
        public void MarkDeletedWithManualChangeTracking(IDbEntityManualChangeTracker changeTracker)
        {
            if (IsDeleted)
            {
                return;
            }

            IsDeleted = true;
            changeTracker.MarkPropertyModified(this, p => p.IsDeleted);
        }
    }
}

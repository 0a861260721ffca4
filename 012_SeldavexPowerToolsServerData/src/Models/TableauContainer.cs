/*
 * An Entity Framework entity for a site's project or personal space, with a parent container,
 * child containers, workbooks and an owner. UpdateWithManualChangeTracking merges a freshly
 * scraped instance into this tracked one and marks only the properties it changes. Populate
 * methods fill a new instance from a joined API item and an optional owner, returning this so
 * calls can be chained. Deletion is a soft flag: MarkDeletedWithManualChangeTracking sets it, and
 * any later update from a scrape clears it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Utility;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Server.Data.DataAnnotations;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public partial class TableauContainer : Identifiable<long>, ITableauContainer, IInvalidatableArchivedModel, IOwnedByTableauUser
    {
        /// <summary>
        /// The Site getter throws while _site is unset. The two collection getters create an empty
        /// HashSet on first read.
        /// </summary>
        private TableauSite _site;
        private ICollection<TableauWorkbook> _workbooks;
        private ICollection<TableauContainer> _children;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override long Id { get; set; }

        public TableauContainerType Type { get; set; }
        public long SiteId { get; set; }

        public TableauSite Site
        {
            // Reading Site before it is loaded or assigned throws UninitializedPropertyException
            // instead of returning null.
            get => _site ?? throw new UninitializedPropertyException(nameof(Site));
            set => _site = value;
        }

        public Guid? TableauContainerLuid { get; set; }

        public int? TableauProjectId { get; set; }
        public long? ParentContainerId { get; set; }
        public TableauContainer ParentContainer { get; set; }

        [TableauContainerNameMaxLength]
        public string Name { get; set; }
        
        public virtual ICollection<TableauWorkbook> Workbooks
        {
            // Callers can add to Workbooks without a null check; assigning null just makes the
            // next read create a fresh empty set.
            get => _workbooks ?? (_workbooks = new HashSet<TableauWorkbook>());
            set => _workbooks = value;
        }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// The database computes this value, so values assigned here are not written on save.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public bool IsPopulated { get; set; }

        public virtual ICollection<TableauContainer> Children
        {
            get => _children ?? (_children = new HashSet<TableauContainer>());
            set => _children = value;
        }
        
        public DateTime ArchiveInvalidatedTimestampUtc { get; set; }

        [TableauUsernameMaxLength]
        public string OwnerUsername { get; set; }

        [TableauDomainMaxLength]
        public string OwnerUserDomain { get; set; }

        /// <summary>
        /// A sorter keyed on Name and registered under the sort key "location".
        /// </summary>
        public static SorterKey<TableauContainer, string> NameSorter { get; } = new SorterKey<TableauContainer, string>(x => x.Name, "location");

        public override string ToString() => $"{Name} (ID: {Id})";

        /// <summary>
        /// Each field is assigned and marked only when it differs, so saving writes just the
        /// changed columns. Some fields have their own rules below: a null or zero scraped value
        /// keeps the stored one.
        /// </summary>
        public void UpdateWithManualChangeTracking(IDbEntityManualChangeTracker changeTracker, ILogger log, TableauContainer scraped)
        {
            if (Type != scraped.Type)
            {
                Type = scraped.Type;
                changeTracker.MarkPropertyModified(this, c => c.Type);
            }

            // A scraped SiteId of 0 or less is treated as unset and keeps the stored site.
            if (SiteId != scraped.SiteId && scraped.SiteId > 0)
            {
                SiteId = scraped.SiteId;
                changeTracker.MarkPropertyModified(this, c => c.SiteId);
            }

            if (Name != scraped.Name)
            {
                Name = scraped.Name;
                changeTracker.MarkPropertyModified(this, c => c.Name);
            }

            // A null scraped id or Luid keeps the stored value, so these are never cleared here. A
            // personal-space scrape, which nulls TableauProjectId, leaves any stored project id in
            // place.
            if (scraped.TableauProjectId != null && TableauProjectId != scraped.TableauProjectId)
            {
                TableauProjectId = scraped.TableauProjectId;
                changeTracker.MarkPropertyModified(this, c => c.TableauProjectId);
            }

            if (scraped.TableauContainerLuid != null && TableauContainerLuid != scraped.TableauContainerLuid)
            {
                TableauContainerLuid = scraped.TableauContainerLuid;
                changeTracker.MarkPropertyModified(this, c => c.TableauContainerLuid);
            }

            // Unlike the ids above, a null scraped parent clears the parent.
            if (scraped.ParentContainerId != null)
            {
                if (ParentContainerId != scraped.ParentContainerId)
                {
                    ParentContainerId = scraped.ParentContainerId;
                    changeTracker.MarkPropertyModified(this, c => c.ParentContainerId);
                }
            }
            else
            {
                // Both the loaded navigation and the foreign key are cleared and each is marked,
                // so neither keeps pointing at the old parent.
                if (ParentContainer != null)
                {
                    ParentContainer = null;
                    changeTracker.MarkReferenceModified(this, c => c.ParentContainer);
                }

                if (ParentContainerId != null)
                {
                    ParentContainerId = null;
                    changeTracker.MarkPropertyModified(this, c => c.ParentContainerId);
                }
            }

            // An entity seen again in a scrape is no longer deleted.
            if (IsDeleted)
            {
                IsDeleted = false;
                changeTracker.MarkPropertyModified(this, c => c.IsDeleted);
            }

            // Owner fields are copied even when the scraped value is null, so an owner can be
            // cleared.
            if (OwnerUsername != scraped.OwnerUsername)
            {
                OwnerUsername = scraped.OwnerUsername;
                changeTracker.MarkPropertyModified(this, c => c.OwnerUsername);
            }

            if (OwnerUserDomain != scraped.OwnerUserDomain)
            {
                OwnerUserDomain = scraped.OwnerUserDomain;
                changeTracker.MarkPropertyModified(this, c => c.OwnerUserDomain);
            }
        }

        /// <summary>
        /// Sets both owner fields from knownOwner, or both to null when it is null, and drops the
        /// project id. It then names the space from the owner read back through
        /// GetOwnerTableauUsername.
        /// </summary>
        public TableauContainer PopulatePersonalSpaceFromOwner(TableauUsername? knownOwner)
        {
            OwnerUserDomain = knownOwner?.Domain;
            OwnerUsername = knownOwner?.Username;
            TableauProjectId = null;
            // This read happens after the two assignments above, so it reflects knownOwner. A null
            // result gives "Unknown Personal Space"; otherwise the owner text goes through
            // AsPossessiveNoun and is followed by " Personal Space".
            var ownerTableauUsername = this.GetOwnerTableauUsername();
            if (ownerTableauUsername == null)
            {
                Name = $"Unknown Personal Space";
            }
            else
            {
                Name = $"{ownerTableauUsername.ToString().AsPossessiveNoun()} Personal Space";
            }

            return this;
        }

        /// <summary>
        /// Type comes from RestItem.ContainerType through ToContainerType, which throws
        /// ArgumentException for any location type other than Project or PersonalSpace.
        /// </summary>
        public TableauContainer PopulateFromApiAndOwner<TWgItem, TRestItem>(IJoined<TWgItem, TRestItem> joinedApiItem, TableauUsername? knownOwner = null)
            where TWgItem : IProjectContent
            where TRestItem : IContainerContent
        {
            // API
            Type = joinedApiItem.RestItem.ContainerType.ToContainerType();
            TableauContainerLuid = joinedApiItem.RestItem.ContainerId;

            switch (Type)
            {
                case TableauContainerType.PersonalSpace:
                {
                    PopulatePersonalSpaceFromOwner(knownOwner);
                    break;
                }
                // Project and any other type take the REST container name. TableauProjectId comes
                // from WgItem.Project and is null when that project is null.
                case TableauContainerType.Project:
                default:
                {
                    Name = joinedApiItem.RestItem.ContainerName;
                    TableauProjectId = joinedApiItem.WgItem.Project?.Id;
                    OwnerUserDomain = knownOwner?.Domain;
                    OwnerUsername = knownOwner?.Username;
                    break;
                }
            }

            return this;
        }

        /// <summary>
        /// Already-deleted entities return early, so nothing is marked and no redundant write
        /// follows.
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

/*
 * Maps one site to its database row: the environment foreign key and navigation, optional external
 * identifiers, the content URL, the name, child collections, and flags for deletion and
 * population. A refresh pass calls UpdateWithManualChangeTracking with a freshly scraped copy of
 * the site. That method copies only the differing values onto this tracked instance and reports
 * each copied property to the change tracker. MarkDeletedWithManualChangeTracking handles sites
 * the pass did not see. The Environment navigation throws when unset instead of returning null,
 * while each child collection is created empty on first read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.DataAnnotations;
// ReSharper disable AssignNullToNotNullAttribute

namespace Seldavex.PowerTools.Server.Data.Models
{
    public partial class TableauSite : Identifiable<long>, ITableauSite, ITableauSiteGraphContentUrl, IInvalidatableArchivedModel
    {
        private ServerEnvironment _environment;
        private ICollection<TableauContainer> _containers;
        private ICollection<TableauDataSource> _dataSources;
        private ICollection<TableauWorkbook> _workbooks;

        public static string DefaultSiteContentUrl => "";
        public static string DefaultSiteName => "Default";

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override long Id { get; set; }

        public int EnvironmentId { get; set; }

        /// <summary>
        /// Throws UninitializedPropertyException when nothing has been assigned, so a read of the
        /// unset navigation fails at once instead of giving a null reference later. EnvironmentId
        /// stays readable in that state.
        /// </summary>
        public ServerEnvironment Environment
        {
            get
            {
                return _environment ??
                       throw new UninitializedPropertyException(nameof(Environment));
            }

            set => _environment = value;
        }

        public Guid? TableauSiteLuid { get; set; }
        public int? TableauSiteId { get; set; }

        [UrlMaxLength]
        public string ContentUrl { get; set; }

        [TableauSiteMaxLength]
        public string Name { get; set; }

        public static SorterKey<TableauSite, string> NameSorter { get; } = new SorterKey<TableauSite, string>(x => x.Name, "site");

        /// <summary>
        /// Each of the three collection getters creates an empty HashSet on first read, and again
        /// after null is assigned. Callers can therefore add to the collection without checking for
        /// null.
        /// </summary>
        public virtual ICollection<TableauContainer> Containers
        {
            get => _containers ??= new HashSet<TableauContainer>();
            set => _containers = value;
        }

        public virtual ICollection<TableauDataSource> DataSources
        {
            get => _dataSources ??= new HashSet<TableauDataSource>();
            set => _dataSources = value;
        }

        public virtual ICollection<TableauWorkbook> Workbooks
        {
            get => _workbooks ??= new HashSet<TableauWorkbook>();
            set => _workbooks = value;
        }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// Computed tells Entity Framework that the database produces this value, so it is read
        /// back after saves and not written from here.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public bool IsPopulated { get; set; }
        public DateTime ArchiveInvalidatedTimestampUtc { get; set; }

        public override string ToString() =>
            $"{Name} (ID: {Id}, URL: {ContentUrl})";

        public void UpdateWithManualChangeTracking(Interfaces.IDbEntityManualChangeTracker changeTracker, Microsoft.Extensions.Logging.ILogger log, TableauSite scraped)
        {
            // ContentUrl and Name are copied even when the scraped value is null, so a null in the
            // scrape clears them. The comparison is an ordinal string equality.
            if (this.ContentUrl != scraped.ContentUrl)
            {
                ContentUrl = scraped.ContentUrl;
                changeTracker.MarkPropertyModified(this, p => p.ContentUrl);
            }

            if (this.Name != scraped.Name)
            {
                this.Name = scraped.Name;
                changeTracker.MarkPropertyModified(this, p => p.Name);
            }

            // External identifiers are copied only when the scrape carries one, so a scrape
            // without an ID or LUID keeps the stored value.
            if (scraped.TableauSiteId != null && this.TableauSiteId != scraped.TableauSiteId)
            {
                this.TableauSiteId = scraped.TableauSiteId;
                changeTracker.MarkPropertyModified(this, p => p.TableauSiteId);
            }

            if (scraped.TableauSiteLuid != null && this.TableauSiteLuid != scraped.TableauSiteLuid)
            {
                this.TableauSiteLuid = scraped.TableauSiteLuid;
                changeTracker.MarkPropertyModified(this, p => p.TableauSiteLuid);
            }

            // A site that appears in a scrape is no longer deleted, so a previously deleted site
            // is revived here.
            if (this.IsDeleted)
            {
                this.IsDeleted = false;
                changeTracker.MarkPropertyModified(this, p => p.IsDeleted);
            }
        }

        public void MarkDeletedWithManualChangeTracking(Interfaces.IDbEntityManualChangeTracker changeTracker)
        {
            // Returns early when the site is already deleted, so the change tracker is not told
            // about an unchanged property.
            if (this.IsDeleted)
                return;

            this.IsDeleted = true;
            changeTracker.MarkPropertyModified(this, p => p.IsDeleted);
        }
    }
}

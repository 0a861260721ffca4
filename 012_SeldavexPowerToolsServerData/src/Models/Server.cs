/*
 * Server record mapped through data annotations, linked to a ServerEnvironment, an Agent and its
 * Tableau process rows. Navigation properties either throw when unset or lazily create empty sets.
 * SetProcessesAsync reconciles the reported ProcessInstance list with the server's active process
 * records loaded from the repository. It soft-deletes records that were not reported, fills in
 * repository-created models for new instances and updates each index, without saving anything
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Repositories;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class Server : Identifiable<int>, IServer, IInvalidatableArchivedModel
    {
        private ServerEnvironment _serverEnvironment;
        private ICollection<TableauProcess> _allTableauProcesses;
        private ICollection<TableauProcessCurrentStatus> _tableauProcessCurrentStatuses;
        private DateTime _archiveInvalidatedTimestampUtc;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override int Id { get; set; }

        /// <summary>
        /// Server name in TSM, i.e. --name
        /// </summary>
        [Required]
        [MaxLength(512)]
        public string Name { get; set; }

        [MaxLength(2048)]
        public string Description { get; set; }

        public virtual int ServerEnvironmentId { get; set; }

        public virtual ServerEnvironment ServerEnvironment
        {
            // Throws UninitializedPropertyException while the backing field is null;
            // GetServerEnvironmentOrNull reads the same field without throwing.
            get => _serverEnvironment ?? throw new UninitializedPropertyException(nameof(ServerEnvironment));
            set => _serverEnvironment = value;
        }

        public ServerEnvironment GetServerEnvironmentOrNull() => _serverEnvironment;

        /// <summary>The host name.</summary>
        [Required]
        [MaxLength(512)]
        [System.ComponentModel.DataAnnotations.Display(Name = "Host Name")]
        public string HostName { get; set; }

        /// <summary>
        /// The property is stored in a column named IsPrimary.
        /// </summary>
        [Display(Name = "Initial Node?")]
        [Column("IsPrimary")]
        public bool IsInitialNode { get; set; }

        public bool IsExternal { get; set; }

        public bool PendingDeletion { get; set; }

        public virtual Agent Agent { get; set; }

        public byte ColorPaletteIndex { get; set; }

        [InverseProperty(nameof(TableauProcess.Server))]
        public virtual ICollection<TableauProcess> AllTableauProcesses
        {
            // Creates an empty set on first read, so callers never receive null.
            get => _allTableauProcesses ?? (_allTableauProcesses = new HashSet<TableauProcess>());
            set => _allTableauProcesses = value;
        }

        /// <summary>
        /// Not mapped; each read builds a new set of the non-deleted processes, so adding to or
        /// removing from the result leaves AllTableauProcesses unchanged.
        /// </summary>
        [NotMapped]
        public virtual IEnumerable<TableauProcess> ActiveTableauProcesses =>
            new HashSet<TableauProcess>(AllTableauProcesses.Where(tp => !tp.IsDeleted));

        [InverseProperty(nameof(TableauProcessCurrentStatus.Server))]
        public virtual ICollection<TableauProcessCurrentStatus> TableauProcessCurrentStatuses
        {
            get => _tableauProcessCurrentStatuses ?? (_tableauProcessCurrentStatuses = new HashSet<TableauProcessCurrentStatus>());
            set => _tableauProcessCurrentStatuses = value;
        }

        public DateTime ArchiveInvalidatedTimestampUtc
        {
            // Both the getter and setter pass through EnsureUtcKind, so reads and writes get the
            // same treatment.
            get => _archiveInvalidatedTimestampUtc.EnsureUtcKind();
            set => _archiveInvalidatedTimestampUtc = value.EnsureUtcKind();
        }

        /// <summary>
        /// Builds a string sort key: an initial node named "web" gives "0web" and another node
        /// named "app" gives "1app", so initial nodes sort first and then by name.
        /// </summary>
        public static string OrderByInitialThenName(IServer s)
        {
            var isInitial = s.IsInitialNode ? 0 : 1;
            return $"{isInitial}{s.Name}";
        }

        public override string ToString() => $"{Name} (ID: {Id}, Host Name: {HostName})";

        //processes

        public TableauProcess FindProcessByKey(TableauProcessKey key)
        {
            // Uses the == operator between TableauProcessKey and TableauProcess; SingleOrDefault
            // throws if more than one process matches.
            return AllTableauProcesses.SingleOrDefault(tp => key == tp);
        }

        public async Task SetProcessesAsync(
            List<ProcessInstance> instances,
            ITableauProcessRepository processRepo,
            CancellationToken cancel)
        {
            Guard.AgainstNull(instances, nameof(instances));
            Guard.AgainstNull(processRepo, nameof(processRepo));

            //Remove repeated singleton processes - These can be set upon configuring an existing agent.
            foreach (var extraSingleton in instances
                .Where(p => p.ProcessType.IsSingletonProcess())
                .GroupBy(p => p.ProcessType)
                .Where(g => g.Count() > 1)
                .SelectMany(g => g.OrderByDescending(p => p.Id).Skip(1)).ToList())
            {
                // Within each singleton type that appears more than once, the highest Id is
                // skipped and only the Id 0 extras are removed. For Ids 7, 0, 0, both zeros go;
                // nonzero duplicates stay. ToList lets the loop remove from instances safely.
                if (extraSingleton.Id == 0)
                {
                    instances.Remove(extraSingleton);
                }
            }

            IImmutableList<TableauProcess> existingProcesses;
            // A new server has nothing stored yet, so the repository is not queried.
            if (IsNew)
            {
                existingProcesses = ImmutableArray<TableauProcess>.Empty;
            }
            else
            {
                existingProcesses = await processRepo.GetActiveByServerAsync(Id, cancel);
            }

            //Map instances to existing process data model objects. These might be null if data model objects don't exist yet for given instances.
            var processList = instances
                .Select(x => new
                {
                    Instance = x,
                    Process = existingProcesses.SingleOrDefault(y => y.Id == x.Id)
                })
                .Concat(existingProcesses
                .Where(x => !instances.Any(y => y.Id == x.Id))
                .Select(x => new { Instance = default(ProcessInstance), Process = x }));

            // Each instance is paired with the existing process of the same Id, or null, as for Id
            // 0. Existing processes with no reported instance are paired with a null instance.
            // SingleOrDefault throws on duplicate existing Ids.
            foreach (var process in processList)
            {
                // non-existent locally and on server, but exists in db, delete
                if (process.Process != null && process.Instance == null)
                {
                    // Soft delete: the record is flagged rather than removed.
                    process.Process.IsDeleted = true;
                }
                else if (process.Instance!= null)
                {
                    //model process exists, add instance data
                    var processModel = process.Process ?? processRepo.Create();
                    // The index is updated on existing and newly created models alike.
                    processModel.Index = process.Instance.Index;

                    // Type and Server are set only on new models; existing records keep their
                    // stored type.
                    if (processModel.IsNew)
                    {
                        processModel.Type = process.Instance.ProcessType;
                        processModel.Server = this;
                    }
                }
            }
        }
    }
}

/*
 * Stores a snapshot of a server's memory, operating system and hardware as an entity, with child
 * CPU and network adapter rows. The SystemSpecs constructor copies incoming specs into this shape
 * and links each child back to the new snapshot. IsDifferentThanSpecsAsync then compares a stored
 * snapshot against freshly gathered SystemSpecs and reports whether any field or child differs.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

public class ServerSystemSpecs : Identifiable<int>
{
    public override int Id { get; set; }

    private DateTime? _startTimestampUtc;
    /// <summary>
    /// The same EnsureUtcKind call is applied on both get and set, so the value is passed through
    /// it whichever way it arrives.
    /// </summary>
    public DateTime? StartTimestampUtc
    {
        get
        {
            return _startTimestampUtc.EnsureUtcKind();
        }

        set
        {
            _startTimestampUtc = value.EnsureUtcKind();
        }
    }

    public long Ram { get; set; }

    public virtual PlatformID? OperatingSystemID { get; set; }

    public virtual Version OperatingSystemVersion { get; set; }

    /// <summary>
    /// The "friendly name" might be a specific distribution, like "Windows-10-10.0.19045-SP0",
    /// vs os-id for Windows.
    /// </summary>
    public virtual string OperatingSystemFriendlyName { get; set; }

    public OperatingSystemInfo BuildOperatingSystemInfo()
        => new OperatingSystemInfo(OperatingSystemFriendlyName, OperatingSystemID, OperatingSystemVersion);

    private Server _server;
    public virtual Server Server
    {
        // Reading Server while the backing field is null throws UninitializedPropertyException
        // instead of returning null.
        get => _server ?? throw new UninitializedPropertyException(nameof(Server));
        set => _server = value;
    }

    public int ServerId { get; set; }

    public List<ServerCpu> Cpus { get; set; } = new List<ServerCpu>();

    public List<ServerNetworkAdapter> NetworkAdapters { get; set; } = new List<ServerNetworkAdapter>();

    public ServerSystemSpecs()
    {}

    public ServerSystemSpecs(SystemSpecs specs, Server server)
    {
        Guard.AgainstNull(specs, nameof(specs));
        Guard.AgainstNull(server, nameof(server));

        // Only the foreign key is copied here; the Server navigation stays unset, so reading
        // Server on a new snapshot throws until something assigns it.
        ServerId = server.Id;
        Ram = specs.Ram;
        OperatingSystemID = specs.OperatingSystemID;
        OperatingSystemVersion = specs.OperatingSystemVersion;
        OperatingSystemFriendlyName = specs.OperatingSystemFriendlyName;
        // Each child is built with this snapshot as its owner, and the new lists replace the
        // default empty ones.
        Cpus = specs.Cpus.Select(cpu => new ServerCpu(cpu, this)).ToList();
        NetworkAdapters = specs.NetworkAdapters.Select(na => new ServerNetworkAdapter(na, this)).ToList();
    }

    public Task<bool> IsDifferentThanSpecsAsync(SystemSpecs specs)
    {

        // The comparison itself is synchronous; Task.Run only moves it onto the thread pool.
        return Task.Run(() =>
        {
            // Scalar fields are checked first, and the first mismatch returns true without looking
            // at the collections.
            if (Ram != specs.Ram)
            {
                return true;
            }

            if (OperatingSystemID != specs.OperatingSystemID)
            {
                return true;
            }

            if (OperatingSystemVersion != specs.OperatingSystemVersion)
            {
                return true;
            }

            if (OperatingSystemFriendlyName != specs.OperatingSystemFriendlyName)
            {
                return true;
            }

            // Matching works on a copy, so removals never touch specs.Cpus. Each stored CPU
            // consumes one equal entry, so order is ignored but counts matter: stored [A, A]
            // against incoming [A, B] removes A once, finds no second A, and returns true.
            var cpuList = specs.Cpus.ToList();
            foreach(var cpu in Cpus)
            {
                // Equality here is the == operator between Cpu values, after converting the stored
                // ServerCpu to Cpu.
                var match = cpuList.FirstOrDefault(c => c == (Cpu)cpu);
                if (match != null)
                {
                    cpuList.Remove(match);
                }
                else
                {
                    return true;
                }
            }

            // Leftover stuff in the cpuList means they're different than what is saved
            if (cpuList.Any())
            {
                return true;
            }

            var naList = specs.NetworkAdapters.ToList();
            foreach (var na in NetworkAdapters)
            {
                // Adapters use the same consume-one-match approach, but compare with
                // NetworkAdapterInfoComparer.Default.
                var match = naList.FirstOrDefault(n => NetworkAdapterInfoComparer.Default.Equals(n, na));
                if (match != null)
                {
                    naList.Remove(match);
                }
                else
                {
                    return true;
                }
            }

            // Leftover stuff in the naList means they're different than what is saved
            return naList.Any();
        });
    }
}

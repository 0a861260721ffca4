using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

/// <summary>
///     Model representing Cpu information. 
/// </summary>
public class ServerCpu : Cpu, IEquatable<ServerCpu> {
    private ServerSystemSpecs? _systemSpecs;
    /// <summary>
    ///     Primary Key property. Server generated.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    ///     Navigation property
    /// </summary>
    public virtual ServerSystemSpecs SystemSpecs {
        // Throws instead of returning null, so reading this before it is assigned or loaded fails
        // at once rather than later.
        get => _systemSpecs ?? throw new UninitializedPropertyException(nameof(SystemSpecs));
        set => _systemSpecs = value;
    }
    /// <summary>
    ///     Foreign key property
    /// </summary>
    public int SystemSpecsId {
        get;
        set;
    }

    /// <summary>
    ///     Empty Constructor, required for Server deserialization and EF/Dapper Mapping. 
    /// </summary>
    public ServerCpu() {
    }

    /// <summary>
    ///     Convenience constructor for populating model from Common Cpu in one step. 
    /// </summary>
    /// <param name="cpu">Common cpu to populate from</param>
    /// <param name="specs">System specs the cpu belongs to</param>
    public ServerCpu(Cpu cpu, ServerSystemSpecs specs) {
        if (cpu is null) {
            throw new ArgumentNullException("Cpu cannot be null");
        }

        if (specs is null) {
            throw new ArgumentNullException("ServerSystemSpecs cannot be null");
        }

        Clock = cpu.Clock;
        Cores = cpu.Cores;
        Name = cpu.Name;
        SystemSpecs = specs;
        // Copies the key once; a later change to specs.Id is not reflected here.
        SystemSpecsId = specs.Id;
    }

    /// <summary>
    ///     Checks the cpus are the same, including the primary key. 
    /// </summary>
    public static bool operator ==(ServerCpu left, ServerCpu right) {
        // Object.Equals returns true when both are null and false when only one is.
        return Equals(left, right);
    }

    /// <summary>
    ///     Checks the cpus are not the same, including the primary key. 
    /// </summary>
    public static bool operator !=(ServerCpu left, ServerCpu right) {
        return !Equals(left, right);
    }

    /// <inheritdoc />
    public bool Equals(ServerCpu? other) {
        if (other is null) {
            return false;
        }

        if (ReferenceEquals(this, other)) {
            return true;
        }

        return base.Equals(other) && Id == other.Id;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj) {
        if (obj is null) {
            return false;
        }

        if (ReferenceEquals(this, obj)) {
            return true;
        }

        // Exact type match, so an instance of a derived type never equals a ServerCpu, which keeps
        // equality symmetric.
        return obj.GetType() == GetType() && Equals((ServerCpu)obj);
    }

    /// <inheritdoc />
    public override int GetHashCode() {
        // Uses the same parts as Equals, so equal records hash alike. Changing Id alters the hash,
        // so don't change it while the record is in a hash set.
        return (base.GetHashCode() * 397) ^ Id;
    }
}

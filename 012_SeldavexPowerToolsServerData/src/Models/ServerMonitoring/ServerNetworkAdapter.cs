using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    // When updating this class please remember to update the
    // Dapper parser and the parser tests (for Dapper and EF)
    // to prevent breaking of data.
    public class ServerNetworkAdapter : INetworkAdapterInfo
    {
        /// <summary>
        /// Backing field so that reading SystemSpecs before it is set throws rather than returning
        /// null.
        /// </summary>
        private ServerSystemSpecs _systemSpecs;

        #region Serializable properties 

        /// <summary>
        /// Unique Network Adapter Id
        /// </summary>
        /// <remarks>Auto-generate in database</remarks>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        
        /// <summary>
        /// The SystemSpecs that this Network Adapter is Associated to
        /// </summary>
        public virtual ServerSystemSpecs SystemSpecs
        {
            // Throws UninitializedPropertyException when the navigation was not loaded. Use
            // SystemSpecsId when only the key is needed.
            get => _systemSpecs ?? throw new UninitializedPropertyException(nameof(SystemSpecs));
            set => _systemSpecs = value;
        }

        /// <summary>
        /// Foreign key to ServerSystemSpecs. The constructor copies it from specs.Id, so it is 0 if
        /// the specs have not been saved yet.
        /// </summary>
        public int SystemSpecsId { get; set; }

        /// <summary>
        /// Name of the Network Adapter (NIC)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Estimated bandwidth in bits per second
        /// </summary>
        /// <remarks>
        /// long is equal to C# type "Int64" in order to get back the full max value of a NIC.
        /// Using a long you could support a NIC with up to 9.2 Exabits per second max bandwidth
        /// </remarks>
        public long Bandwidth { get; set; }

        #endregion

        #region NetworkAdapterInfo props
        /// <summary>
        /// Explicit interface mapping that exposes Name as AdapterName.
        /// </summary>
        string INetworkAdapterInfo.AdapterName => Name;
        long INetworkAdapterInfo.Bandwidth => Bandwidth;
        #endregion

        /// <summary>
        /// Constructor for Entity Framework
        /// </summary>
        public ServerNetworkAdapter()
        {
        }

        /// <summary>
        /// Constructor creates a new ServerNetworkAdapter from a NetworkAdapterInfo and a ServerSystemSpecs.
        /// </summary>
        /// <param name="networkAdapter"></param>
        /// <param name="specs"></param>
        public ServerNetworkAdapter(INetworkAdapterInfo networkAdapter, ServerSystemSpecs specs)
        {
            if (networkAdapter == null)
            {
                // The string is passed as the parameter name rather than as the message.
                throw new ArgumentNullException("NetworkAdapterInfo cannot be null");
            }
            // The specs are checked before any property is copied, so a null specs value leaves no
            // partially filled adapter.
            SystemSpecs = specs ?? throw new ArgumentNullException("ServerSystemSpecs cannot be null");
            Bandwidth = networkAdapter.Bandwidth;
            Name = networkAdapter.AdapterName;
            SystemSpecsId = specs.Id;
        }
    }
}

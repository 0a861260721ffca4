/*
 * Holds the latest status of a process type on a given port of a server. It has no Id member of
 * its own.
 */
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using System;
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class TableauProcessCurrentStatus
    {
        private Server _server;

        public Int32 ServerId { get; set; }
        /// <summary>
        /// Throws UninitializedPropertyException when read before the server is loaded or assigned.
        /// </summary>
        public Server Server { get => _server ?? throw new UninitializedPropertyException(nameof(Server)); set => _server = value; }
        public TableauProcessType Type { get; set; }
        public uint Port { get; set; }
        public TableauProcessStatus Status { get; set; }
    }
}

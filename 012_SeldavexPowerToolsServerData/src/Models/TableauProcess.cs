/*
 * An entity for one process of a given type and index on a server, with a soft-delete flag. It can
 * be turned into a ProcessInstance model.
 */
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class TableauProcess : Identifiable<int>, ITableauProcessKey
    {
        private Server _server;

        public override Int32 Id { get; set; }
        public Int32 ServerId { get; set; }
        /// <summary>
        /// Throws UninitializedPropertyException when read before the server is loaded or assigned.
        /// </summary>
        public Server Server { get => _server ?? throw new UninitializedPropertyException(nameof(Server)); set => _server = value; }
        public TableauProcessType Type { get; set; }
        public uint Index { get; set; }
        public bool IsDeleted { get; set; }
     
        /// <summary>
        /// Only Id, Type and Index carry over; the server and the deleted flag are dropped.
        /// </summary>
        public ProcessInstance ToProcessInstanceModel() => new ProcessInstance(Id, Type, Index);
    }
}

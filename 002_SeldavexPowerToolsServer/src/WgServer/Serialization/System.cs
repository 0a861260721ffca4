/*
 * Maps the XML system-info reply into typed machines, processes and a service status, and exposes
 * them through the server interfaces. XmlSerializer reads SystemInfo and fills its Machines list,
 * and each Machine sorts its role elements into seventeen separate Process lists. Each Process
 * parses its own attributes through ReadXml. The explicit interface members hand these lists out
 * as IMachine and IProcess views, and GetAllProcesses joins them back into one sequence.
 * Process.Name records which role element each process came from.
 */
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

/// <summary>
/// Serves only as a container for the nested types. Inside this namespace the simple name System
/// binds to this class, so framework types must be reached through using directives or
/// global::System.
/// </summary>
public class System
{
    [XmlType("systeminfo")]
    public class SystemInfo : ISystemInfo
    {
        [XmlElement("service")]
        public Service? Service { get; set; }
        /// <summary>
        /// Read and written as a &lt;machines&gt; wrapper with one child per machine. The list
        /// starts empty, so a reply without that element gives an empty list rather than null.
        /// </summary>
        [XmlArray("machines")]
        public List<Machine> Machines { get; set; } = new();

        /// <summary>
        /// Builds a new List&lt;IMachine&gt; on every read, so changes to the returned list never
        /// reach Machines. A null Machines yields null.
        /// </summary>
        IList<IMachine> ISystemInfo.Machines => 
            this.Machines?.ToList<IMachine>();

        IService ISystemInfo.Service => 
            this.Service;
    }

    [XmlType("machine")]
    public class Machine : IMachine
    {
        [XmlAttribute("name")]
        public string? Name { get; set; }

        /// <summary>
        /// Uses the same seventeen-role order as the IMachine extension but is typed as Process. On
        /// a Machine variable, this instance method is chosen over the extension method. Nothing is
        /// read until enumeration.
        /// </summary>
        public IEnumerable<Process> GetAllProcesses()
        {
            foreach (var process in Repositories)
                yield return process;

            foreach (var process in DataEngine)
                yield return process;

            foreach (var process in Hyper)
                yield return process;

            foreach (var process in ServerWebApplication)
                yield return process;

            foreach (var process in VizqlServer)
                yield return process;

            foreach (var process in DataServer)
                yield return process;

            foreach (var process in Backgrounder)
                yield return process;

            foreach (var process in BackgroundTasks)
                yield return process;

            foreach (var process in WebServer)
                yield return process;

            foreach (var process in ApplicationServer)
                yield return process;

            foreach (var process in ApiServer)
                yield return process;

            foreach (var process in Gateway)
                yield return process;

            foreach (var process in SearchAndBrowse)
                yield return process;

            foreach (var process in CacheServer)
                yield return process;

            foreach (var process in FileStore)
                yield return process;

            foreach (var process in ClusterController)
                yield return process;

            foreach (var process in Coordination)
                yield return process;
        }

        /// <summary>
        /// Each role list is passed out as IEnumerable&lt;IProcess&gt; through covariance, which
        /// hands over the same list object rather than a copy.
        /// </summary>
        IEnumerable<IProcess> IMachine.ApiServer => 
            this.ApiServer;

        IEnumerable<IProcess> IMachine.ApplicationServer => 
            this.ApplicationServer;

        IEnumerable<IProcess> IMachine.Backgrounder => 
            this.Backgrounder;

        IEnumerable<IProcess> IMachine.BackgroundTasks => 
            this.BackgroundTasks;

        IEnumerable<IProcess> IMachine.CacheServer => 
            this.CacheServer;

        IEnumerable<IProcess> IMachine.ClusterController => 
            this.ClusterController;

        IEnumerable<IProcess> IMachine.Coordination => 
            this.Coordination;

        IEnumerable<IProcess> IMachine.DataEngine => 
            this.DataEngine;

        IEnumerable<IProcess> IMachine.DataServer => 
            this.DataServer;

        IEnumerable<IProcess> IMachine.FileStore => 
            this.FileStore;

        IEnumerable<IProcess> IMachine.Gateway => 
            this.Gateway;

        IEnumerable<IProcess> IMachine.Hyper => 
            this.Hyper;

        IEnumerable<IProcess> IMachine.Repositories => 
            this.Repositories;

        IEnumerable<IProcess> IMachine.SearchAndBrowse => 
            this.SearchAndBrowse;

        IEnumerable<IProcess> IMachine.ServerWebApplication => 
            this.ServerWebApplication;

        IEnumerable<IProcess> IMachine.VizqlServer => 
            this.VizqlServer;

        IEnumerable<IProcess> IMachine.WebServer => 
            this.WebServer;

        /// <summary>
        /// XmlElement on a list with no wrapper means every &lt;repository&gt; child directly under
        /// &lt;machine&gt; becomes one item. The same applies to each role list below.
        /// </summary>
        [XmlElement("repository")]
        public List<Process> Repositories { get; set; } = new();
        [XmlElement("dataengine")]
        public List<Process> DataEngine { get; set; } = new();
        [XmlElement("hyper")]
        public List<Process> Hyper { get; set; } = new();
        [XmlElement("serverwebapplication")]
        public List<Process> ServerWebApplication { get; set; } = new();
        [XmlElement("vizqlserver")]
        public List<Process> VizqlServer { get; set; } = new();
        [XmlElement("dataserver")]
        public List<Process> DataServer { get; set; } = new();
        [XmlElement("backgrounder")]
        public List<Process> Backgrounder { get; set; } = new();
        [XmlElement("backgroundtasks")]
        public List<Process> BackgroundTasks { get; set; } = new();
        [XmlElement("webserver")]
        public List<Process> WebServer { get; set; } = new();
        [XmlElement("applicationserver")]
        public List<Process> ApplicationServer { get; set; } = new();
        [XmlElement("apiserver")]
        public List<Process> ApiServer { get; set; } = new();
        [XmlElement("gateway")]
        public List<Process> Gateway { get; set; } = new();
        [XmlElement("searchandbrowse")]
        public List<Process> SearchAndBrowse { get; set; } = new();
        [XmlElement("cacheserver")]
        public List<Process> CacheServer { get; set; } = new();
        [XmlElement("filestore")]
        public List<Process> FileStore { get; set; } = new();
        [XmlElement("clustercontroller")]
        public List<Process> ClusterController { get; set; } = new();
        [XmlElement("coordination")]
        public List<Process> Coordination { get; set; } = new();
    }

    /// <summary>
    /// Because this class implements IXmlSerializable, XmlSerializer delegates reading and writing
    /// to ReadXml and WriteXml, and the XmlAttribute markers here do not shape the XML. Renaming an
    /// attribute therefore means editing ReadXml.
    /// </summary>
    public class Process : IXmlSerializable, IProcess
    {
        [XmlAttribute("worker")]
        public string? Worker { get; internal set; }

        [XmlAttribute("status")]
        public ProcessStatus Status { get; set; }

        /// <summary>
        /// Set from the name of the enclosing role element during ReadXml, such as repository or
        /// hyper, not from an attribute.
        /// </summary>
        public string? Name { get; set; }

        [XmlAttribute("pendingTransfers")]
        public int? PendingTransfers { get; set; }

        [XmlAttribute("failedTransfers")]
        public int? FailedTransfers { get; set; }

        [XmlAttribute("syncTimestamp")]
        public DateTime? SyncTimestamp { get; set; }

        [XmlAttribute("preferred")]
        public bool? Preferred { get; set; }

        public XmlSchema? GetSchema() => null;

        public void ReadXml(XmlReader reader)
        {
            var status = ProcessStatus.Unknown;

            reader.MoveToAttribute("worker");
            this.Worker = reader.Value;

            reader.MoveToAttribute("status");
            // Status is assigned only when the text parses. The generic Enum.TryParse is
            // case-sensitive and also accepts numeric text, so an unrecognised value leaves Status
            // unchanged.
            if (Enum.TryParse(reader.Value, out status))
                this.Status = status;

            // Each optional attribute is set only when it is present and parses; otherwise the
            // property stays null. For example, pendingTransfers="abc" leaves PendingTransfers
            // null. syncTimestamp is parsed using the current culture.
            if (reader.MoveToAttribute("pendingTransfers") && int.TryParse(reader.Value, out int pendingTransfers))
                this.PendingTransfers = pendingTransfers;

            if (reader.MoveToAttribute("failedTransfers") && int.TryParse(reader.Value, out int failedTransfers))
                this.FailedTransfers = failedTransfers;

            if (reader.MoveToAttribute("syncTimestamp") && DateTime.TryParse(reader.Value, out var syncTimestamp))
                this.SyncTimestamp = syncTimestamp;

            if (reader.MoveToAttribute("preferred") && bool.TryParse(reader.Value, out var preferred))
                this.Preferred = preferred;

            // Returns from the attribute nodes to the element itself, so Name gets the element's
            // name and not the last attribute's.
            reader.MoveToElement();
            this.Name = reader.Name!;
            // Moves past the start tag. For a self-closing element such as <hyper worker="…"/>,
            // this consumes the whole element, and the serializer resumes at the next sibling.
            reader.Read();
        }

        /// <summary>
        /// Writes each value as a child element rather than an attribute, and writes the optional
        /// ones only when they have a value.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("worker", this.Worker);
            writer.WriteElementString("status", this.Status.ToString());

            if (this.PendingTransfers is not null)
                writer.WriteElementString("pendingTransfers", this.PendingTransfers.Value.ToString());

            if (this.FailedTransfers is not null)
                writer.WriteElementString("failedTransfers", this.FailedTransfers.Value.ToString());

            // The "s" format produces a sortable yyyy-MM-ddTHH:mm:ss form with no time zone
            // offset.
            if (this.SyncTimestamp is not null)
                writer.WriteElementString("syncTimestamp", this.SyncTimestamp.Value.ToString("s"));

            if (this.Preferred is not null)
                writer.WriteElementString("preferred", this.Preferred.Value.ToString());
        }
    }

    /// <summary>
    /// Goes through XmlSerializer's own enum mapping, unlike Process, so the status text must match
    /// the XML name of a ProcessStatus member.
    /// </summary>
    public class Service : IService
    {
        [XmlAttribute("status")]
        public ProcessStatus Status { get; set; }
    }
}

/*
 * Lists permission capabilities. Each member except None carries a CapabilityAttribute with its
 * REST name, WgServer name, numeric WgServer ID and the content types it applies to. Members are
 * alphabetical and take implicit ordinals, so the attribute's WgServerId, not the enum value,
 * holds the numeric ID: Read has ordinal 14 but ID 1.
 */
using Seldavex.PowerTools.Server.Attributes;

namespace Seldavex.PowerTools.Server.Interfaces
{
    public enum Capability {
        /// <summary>
        /// None has no attribute, so a reflection lookup for one on it returns null.
        /// </summary>
        None,
        [Capability("AddComment", "Add Comment", 9, CapabilityType.Workbook)]AddComment,
        [Capability("ChangeHierarchy", "Move", 18, CapabilityType.Workbook)]ChangeHierarchy,
        /// <summary>
        /// Lists two types, so this capability applies to both data sources and workbooks. Its
        /// WgServer name, "Set Permissions", differs from its REST name.
        /// </summary>
        [Capability("ChangePermissions", "Set Permissions", 14, CapabilityType.DataSource, CapabilityType.Workbook)]ChangePermissions,
        [Capability("Connect", "Connect", 32, CapabilityType.DataSource)] Connect,
        [Capability("CreateRefreshMetrics", "Create Refresh Metrics", 45, CapabilityType.Workbook)]CreateRefreshMetrics,
        [Capability("Delete", "Delete", 13, CapabilityType.DataSource, CapabilityType.Workbook)]Delete,
        [Capability("Execute", "Run Flow", 36, CapabilityType.Flow)]Execute,
        [Capability("ExportData", "View Summary Data", 8, CapabilityType.Workbook)]ExportData,
        [Capability("ExportImage", "Export Image", 7, CapabilityType.Workbook)]ExportImage,
        /// <summary>
        /// The WgServer name "Download" differs from the member name. Every REST name in this enum
        /// matches its member name.
        /// </summary>
        [Capability("ExportXml", "Download", 17, CapabilityType.DataSource, CapabilityType.Workbook)]ExportXml,
        [Capability("Filter", "Filter", 3, CapabilityType.Workbook)]Filter,
        [Capability("InheritedProjectLeader", "Inherited Project Leader", 34, CapabilityType.Project)]InheritedProjectLeader,
        [Capability("ProjectLeader", "Project Leader", 19, CapabilityType.Project)]ProjectLeader,
        [Capability("Read", "View", 1, CapabilityType.DataSource, CapabilityType.Workbook, CapabilityType.Project)]Read,
        [Capability("RunExplainData", "Run Explain Data", 46, CapabilityType.Workbook)]RunExplainData,
        [Capability("SaveAs", "Save As", 44, CapabilityType.DataSource, CapabilityType.Flow)]SaveAs,
        [Capability("ShareView", "Share Customized", 21, CapabilityType.Workbook)]ShareView,
        [Capability("ViewComments", "View Comments", 10, CapabilityType.Workbook)]ViewComments,
        [Capability("ViewUnderlyingData", "View Underlying Data", 4, CapabilityType.Workbook )]ViewUnderlyingData,
        [Capability("WebAuthoring", "Web Edit", 33, CapabilityType.Workbook)]WebAuthoring,
        [Capability("WebAuthoringForFlows", "Web Edit for Flows", 38, CapabilityType.Flow)]WebAuthoringForFlows,
        [Capability("Write", "Save", 2, CapabilityType.DataSource, CapabilityType.Workbook, CapabilityType.Project)]Write,
    }
}

/*
 * A cloud-file connection registered under the onedrive type that adds nothing to its base class.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("onedrive")]
	public sealed class OneDriveConnection : CloudFileConnection
	{
		internal OneDriveConnection(IRawDataSourceConnection xml) : base(xml) { }
	}
}

/*
 * Names the content kinds a CapabilityAttribute can list a capability under.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    public enum CapabilityType
    {
        DataSource,
        Flow,
        Project,
        Workbook
    }
}

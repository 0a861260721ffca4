/*
 * Adds a realm and host name to a service connection for Kerberos.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IKerberosConnection : IServiceConnection
    {
        string Realm { get; set; }
        string Fqdn { get; set; }
    }
}

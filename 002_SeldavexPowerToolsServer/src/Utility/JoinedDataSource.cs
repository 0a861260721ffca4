/*
 * Pairs a Wg data source with its Rest data source, and neither side may be null.
 */
namespace Seldavex.PowerTools.Server.Utility
{
    public class JoinedDataSource : Joined<WgServer.Interfaces.IDataSource, Rest.Interfaces.IDataSource>, IJoinedDataSource
    {
        public JoinedDataSource(WgServer.Interfaces.IDataSource wgItem, Rest.Interfaces.IDataSource restItem) : base(wgItem, restItem)
        {
        }
    }
}

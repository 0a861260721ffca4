/*
 * Permission set of an item, given as an array of grantees.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IPermissions
    {
        IGrantee[] Grantees { get; }
    }
}

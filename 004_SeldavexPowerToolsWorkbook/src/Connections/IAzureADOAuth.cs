/*
 * Settings an OAuth sign-in needs: the client and the instance address.
 */
namespace Seldavex.PowerTools.Workbook.Connections;

public interface IAzureADOAuth
{
    string OAuthClient { get; set; }
    string InstanceURL { get; set; }
}

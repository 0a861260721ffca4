/*
 * Lists the subscription operations a feature set can track.
 */
namespace Seldavex.PowerTools.Server.Features
{
    public enum SubscriptionFeatures
    {
        QuerySubscriptionsForSite,
        CreateSubscription,
        GetSubscription
    }
}

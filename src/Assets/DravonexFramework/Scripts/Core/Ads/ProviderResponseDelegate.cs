/*
 * Callback signature reporting one provider's response for an ad kind, with a success flag.
 */
namespace Assets.DravonexFramework.Scripts.Core.Ads
{
    public delegate void ProviderResponseDelegate(AdsProviderType providerType, AdsKind adsKind, ProviderResponseType responseType, bool success);
}

/*
 * Kinds of provider response; Undefined is the zero default.
 */
namespace Assets.DravonexFramework.Scripts.Core.Ads
{
    public enum ProviderResponseType
    {
        Undefined, ShowHide, Show, Hide, Update
    }
}

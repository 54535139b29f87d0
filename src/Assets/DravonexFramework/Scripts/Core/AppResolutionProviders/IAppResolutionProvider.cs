/*
 * Reports whether the running application counts as high definition.
 */
namespace Assets.DravonexFramework.Scripts.Core.AppResolutionProviders
{
    public interface IAppResolutionProvider
    {
        bool IsHD();
    }
}

/*
 * Something that has a single parameterless Init method.
 */
namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders.Base
{
    public interface IInitializable
    {
        void Init();
    }
}

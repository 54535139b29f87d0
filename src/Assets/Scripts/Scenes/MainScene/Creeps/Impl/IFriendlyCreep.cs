/*
 * Lets a creep take a CreepViewType plus an optional context object, null by default, and read
 * both back.
 */
using Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Impl.CreepViews;

namespace Assets.Scripts.Scenes.MainScene.Creeps.Impl
{
    public interface IFriendlyCreep
    {
        void SetViewType(CreepViewType viewType, object context = null);

        CreepViewType ViewType { get; }

        object ViewContext { get; }
    }
}

/*
 * Reports its ScreenType and context, has Initialize, and returns SyncScenario objects to show or
 * hide, each with an optional stack flag.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.Scripts.Scenes.MainScene.Screens
{
    public interface IScreenController
    {
        ScreenType ScreenType { get; }
        object ScreenContext { get; }

        void Initialize();

        SyncScenario GenerateShowScenario(object context = null, bool addToStack = false);
        SyncScenario GenerateHideScenario(bool removeFromStack = false);
    }
}

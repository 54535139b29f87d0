using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.Scripts.Scenes.MainScene.Screens
{
    public interface IScreenController
    {
        ScreenType ScreenType { get; }
        object ScreenContext { get; }

        /// <summary>
        /// The flags decide whether showing or hiding also changes the screen stack.
        /// </summary>
        SyncScenario GenerateShowScenario(object context, bool addToStack);
        SyncScenario GenerateHideScenario(bool removeFromStack);
    }
}

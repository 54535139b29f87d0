/*
 * Receives the DungeonWidget that was clicked.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.LevelsScreen
{
    public interface IDungeonWidgetListener
    {
        void OnDungeonWidgetClick(DungeonWidget widget);
    }
}

/*
 * Undefined is 0, BonusGame 1 and Boss 2.
 */
namespace Assets.Scripts.Scenes.MainScene.UI
{
    public enum MessageWidgetItemType
    {
        Undefined = 0x0,
        BonusGame = 1,
        Boss = 2
    }
}

/*
 * Undefined is 0; Gatcha, TrySkin and BuyPack take 1 to 3.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public enum GameOverSubscreenKind
    {
        Undefined = 0x0,
        Gatcha = 1,
        TrySkin = 2,
        BuyPack = 3
    }
}

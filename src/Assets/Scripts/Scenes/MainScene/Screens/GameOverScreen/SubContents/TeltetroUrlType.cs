/*
 * Undefined is 0; the four link kinds take 1 to 4.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public enum TeltetroUrlType
    {
        Undefined = 0x0,
        Facebook,
        Twitter,
        Instagram,
        Vk
    }
}

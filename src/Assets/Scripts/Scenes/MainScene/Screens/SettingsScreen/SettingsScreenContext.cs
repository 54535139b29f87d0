/*
 * Carries the action the opener of the settings screen wants run when it closes.
 * SettingsScreenController invokes it after a hide with removeFromStack set.
 */
using System;

namespace Assets.Scripts.Scenes.MainScene.Screens.SettingsScreen
{
    public class SettingsScreenContext
    {
        public SettingsScreenContext(Action callback)
        {
            this.ClosePopupCallback = callback;
        }

        public Action ClosePopupCallback { get; protected set; }
    }
}

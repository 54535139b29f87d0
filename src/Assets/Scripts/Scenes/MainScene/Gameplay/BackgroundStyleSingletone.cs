/*
 * A settings singleton that holds the list of background styles and the style currently in use.
 * PathSettings gives the "Settings" folder and the "BackgroundStyles" file name to the
 * SettingsSingleton base. SetCurrentStyleType selects a style by type, and other code such as the
 * creep pool reads it through CurrentStyle.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay
{
    public class BackgroundStyleSingletone : SettingsSingleton<BackgroundStyleSingletone, BackgroundStyleSingletone.PathSettings>
    {
        [SerializeField] private List<BackgroundStyle> styles;

        public BackgroundStyle CurrentStyle { get; set; }

        public void SetCurrentStyleType(BackgroundStyleType styleType)
        {
            CurrentStyle = GetStyle(styleType);
        }

        /// <summary>
        /// Does a linear search and returns the first style whose type matches, so a duplicate type
        /// resolves to the earlier entry. If nothing matches it returns null, and
        /// SetCurrentStyleType would then set CurrentStyle to null.
        /// </summary>
        public BackgroundStyle GetStyle(BackgroundStyleType styleType)
        {
            foreach (var style in styles)
            {
                if (style.Style == styleType)
                {
                    return style;
                }
            }

            return null;
        }

        /// <summary>
        /// Gives the folder and file name that the SettingsSingleton base is parameterised with for
        /// this singleton.
        /// </summary>
        public class PathSettings : ISettingsPath
        {
            public string GetFolder()
            {
                return "Settings";
            }

            public string GetFileName()
            {
                return "BackgroundStyles";
            }
        }
    }
}

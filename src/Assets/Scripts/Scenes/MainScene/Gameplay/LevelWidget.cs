/*
 * Runs a level banner that slides in from the left and shows either the current level number or a
 * level-complete panel with stars, then squashes away when hidden. Each Generate method returns a
 * SyncScenario of tweens and action items that a caller can play or nest. Show chains the
 * current-level scenario, a half-second wait and a half-second hide into one scenario. Move and
 * scale tweens act on content, while alpha is tweened on the widget's own gameObject.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;

namespace Assets.Scripts.Scenes.MainScene.Gameplay
{
    public class LevelWidget: MonoBehaviour
    {
        [SerializeField]
        private GameObject content;
        [SerializeField]
        private GameObject currentLevelContent;
        [SerializeField]
        private GameObject levelCompliteContent;

        [SerializeField]
        private UILabel currentLevelLabel;
        [SerializeField]
        private UILabel currentLevelLabelShadow;

        [SerializeField]
        private List<GameObject> starsWidgets;

        /// <summary>
        /// Keeps the scenario returned by SyncScenario.Play so that the next Show call passes it
        /// back in.
        /// </summary>
        private SyncScenario viewScenario;
    
        public void Show(DungeonPosition pos)
        {
            viewScenario = SyncScenario.Play(viewScenario,
                () => new SyncScenario(GenerateShowCurrentLevelScenario(pos),
                    new TimeWaiterScenarioItem(0.5f, true),
                    GenerateHideScenario(0.5f)));
        }

        public SyncScenario GenerateShowCurrentLevelScenario(DungeonPosition pos)
        {
            return new SyncScenario(
                new ActionScenarioItem(()=>
                    {
                        // One is added to the position index, so index 0 shows "Level 1". The
                        // shadow label copies the same text.
                        currentLevelLabel.text = $"Level {PresetupLocations.Instance.GetPositionIndex(pos) + 1}";
                        currentLevelLabelShadow.text = currentLevelLabel.text;

                        currentLevelContent.SetActive(true);
                        levelCompliteContent.SetActive(false);
                    }),
                generateShowContentScenario());
        }

        public SyncScenario GenerateShowLevelCompliteScenario(int stars)
        {
            List<ISyncScenarioItem> items = new List<ISyncScenarioItem>();
            for (int i = 0; i < stars; i++)
            {
                // Uses the first `stars` widgets in list order. A value of 0 leaves the list
                // empty, so no star animation is added.
                items.Add(generateShowStarScenario(starsWidgets[i]));
            }

            return new SyncScenario(
                new ActionScenarioItem(() =>
                {
                    // Runs before the content slides in. It hides every star so that each one
                    // appears only when its own scenario turns it on.
                    currentLevelContent.SetActive(false);
                    levelCompliteContent.SetActive(true);

                    foreach (var star in starsWidgets)
                    {
                        star.SetActive(false);
                    }
                }),
                generateShowContentScenario(),
                new SyncScenario(items)
            );
        }

        public SyncScenario GenerateHideScenario(float duration = 0f)
        {
            return new SyncScenario(
                new CompositeItem(
                    new ScaleTween(content, new Vector3(1, 0.1f, 1), duration),
                    new AlphaTween(gameObject, 0, duration)),
                new ActionScenarioItem(()=>
                    {
                        // Deactivated only after the composite item, so the squash and fade can
                        // still be seen.
                        content.SetActive(false);
                    })
                );
        }

        private SyncScenario generateShowContentScenario()
        {
            return new SyncScenario(
                new AlphaTween(gameObject, 1),
                new ScaleTween(content, new Vector3(1,1,1)),
                new MoveTween(content, new Vector3(-5000, 0), TweenSpace.Local),
                new ActionScenarioItem(() =>
                {
                    CreepsSoundProvider.PlaySound(SoundType.GameStart);
                    content.SetActive(true);
                }),
                new MoveTween(content, new Vector3(-1000, 0), 0.5f, EaseType.Linear, TweenSpace.Local),
                new MoveTween(content, new Vector3(0, 0), 0.5f, EaseType.ElasticInOut, TweenSpace.Local));
        }

        private SyncScenario generateShowStarScenario(GameObject star)
        {
            return new SyncScenario(
                new ScaleTween(star, new Vector3(1.2f, 1.2f, 1.2f)),
                new ActionScenarioItem(() =>
                {
                    star.SetActive(true);
                }),
                new ScaleTween(star, new Vector3(1.3f, 1.3f, 1.3f), 0.2f),
                new ScaleTween(star, new Vector3(1f, 1f, 1f), 0.3f)
            );
        }
    }
}

/*
 * Runs the daily-word mini game and the bonus mode it unlocks. On reset the player's daily word is
 * refreshed; fast coin creeps may then spawn showing the next letter the player still needs.
 * OnCreepsHit feeds hit letters to processChar, which extends the player's word and either redraws
 * the word widget or, once the word is finished, plays the scenario that switches to bonus mode.
 * Update counts the bonus time down and calls onBonusModeEnd, whose scenario returns the game to
 * default mode. The scenario steps share the single actionScenario slot.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.TimeUtils;
using Assets.Extensions.Dravonex;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Creeps.Impl;
using Assets.Scripts.Scenes.MainScene.UI;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Scripts.Common.Models.GameScenarios;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Impl.CreepViews;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.GameAspects
{
    public class DailyMissionAspect : GameAspect
    {
        [SerializeField] private BarierController barier;
        [SerializeField] private WordWidget wordWidget;
        [SerializeField] private MessageWidget messageWidget;
        [SerializeField] private CountdownWidget countdownWidget;
        [SerializeField] private GameController gameController;

        /// <summary>
        /// Set back to zero on each session reset.
        /// </summary>
        private float spawnCharTimer = 0;
        /// <summary>
        /// Seconds of bonus mode left, loaded from the game config on reset and again when a word
        /// is completed.
        /// </summary>
        private float bonusModeTimer;
        /// <summary>
        /// Friendly creeps hit during bonus mode, zeroed when the word is completed and reported
        /// when bonus mode ends.
        /// </summary>
        private int bonusCoins = 0;

        /// <summary>
        /// Shared by onWordUpdate, onWordComplite and onBonusModeEnd, and polled by Update so bonus
        /// mode cannot end while a scenario is still playing.
        /// </summary>
        private SyncScenario actionScenario;
        
        public override void OnGameSessionReset()
        {
            CreepPlayerManager.Instance.CurrentPlayer.ActualizeDailyWord();
            spawnCharTimer = 0;
            bonusModeTimer = Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<GameConfigSingleton, Common.ServerVarSingletones.GameConfigs.GameConfig>.Instance.GameConfig.BonusModeDuration;
        }

        public override void OnCreepSpawn(Creep creep)
        {
            // Only fast coin creeps can carry a letter.
            if(null == creep || creep.CreepType != CreepType.CoinFast)
            {
                return;
            }
            // Letters appear only for players with some history: more than one session, or more
            // than five sets.
            bool timeToSpawnChar = DeviceFileSingleton.Instance.Statistic.TotalSessions > 1 || DeviceFileSingleton.Instance.Statistic.TotalSets > 5;
            if(gameController.GameMode == GameMode.Default && timeToSpawnChar && CreepPlayerManager.Instance.CurrentPlayer.IsDailyWordAvalible())
            {
                CoinCreepController controller = creep as CoinCreepController;
                char ch = generateChar();
                // The creep keeps the letter as its view context, which OnCreepsHit reads back as
                // a char.
                controller.SetViewType(Gameplay.Creeps.Impl.CreepViews.CreepViewType.Char, ch);
            }
        }

        public override void Update()
        {
            // The countdown stops while the game is paused, so pauses do not use up bonus time.
            if(gameController.GameMode == GameMode.Bonus && !gameController.IsPaused)
            {
                bonusModeTimer -= ArgoTime.DeltaTime;
                // Requiring the scenario to be complete delays the end until the bonus intro has
                // finished, and keeps it from firing again on each frame while the end scenario
                // plays.
                if(bonusModeTimer < 0 && SyncScenario.IsComplete(actionScenario))
                {
                    onBonusModeEnd();
                }
            }
        }

        public override void OnCreepsHit(List<Creep> allCreeps, List<Creep> friendlyCreeps, List<Creep> dangerousCreeps)
        {
            // Letters count only in default mode; in bonus mode each friendly hit adds to the
            // bonus total.
            if(gameController.GameMode == GameMode.Default)
            {
                foreach(var creep in friendlyCreeps)
                {
                    CoinCreepController controller = creep as CoinCreepController;
                    if(null != controller && controller.ViewType == Gameplay.Creeps.Impl.CreepViews.CreepViewType.Char)
                    {
                        processChar((char)controller.ViewContext);
                    }
                }
            }else if(gameController.GameMode == GameMode.Bonus)
            {
                bonusCoins += friendlyCreeps.Count;
            }
        }

        private void processChar(char ch)
        {
            CommonImpl.Players.Player player = CreepPlayerManager.Instance.CurrentPlayer;
            // Only the next expected letter is accepted. With target "STAR" and current "ST", only
            // 'A' is added; a wrong letter, or any letter once the word is full, is ignored.
            if(player.DailyCurrentWord.Length < player.DailyTargetWord.Length && ch == player.DailyTargetWord[player.DailyCurrentWord.Length])
            {
                player.DailyCurrentWord += ch;
                // Reaching "STAR" starts bonus mode; any shorter prefix such as "STA" only redraws
                // the widget.
                if(player.DailyCurrentWord.Equals(player.DailyTargetWord))
                {
                    onWordComplite();
                }else
                {
                    onWordUpdate();
                }
            }
        }

        private char generateChar()
        {
            CommonImpl.Players.Player player = CreepPlayerManager.Instance.CurrentPlayer;
            // Returns the letter the player needs next; once the word is complete it picks a
            // random letter of the target instead.
            if(!string.IsNullOrEmpty(player.DailyTargetWord) && player.DailyCurrentWord.Length < player.DailyTargetWord.Length)
            {
                return player.DailyTargetWord[player.DailyCurrentWord.Length];
            }else
            {
                // The int overload of Random.Range excludes its upper bound, so the index stays
                // within the word.
                return player.DailyTargetWord[Random.Range(0, player.DailyTargetWord.Length)];
            }
        }

        private void onWordUpdate()
        {
            CommonImpl.Players.Player player = CreepPlayerManager.Instance.CurrentPlayer;
            actionScenario = SyncCode.RunScenarioInstance(actionScenario, () =>
            {
                return wordWidget.GenerateShowScenario(player.DailyTargetWord, player.DailyCurrentWord);
            });
        }

        private void onWordComplite()
        {
            // Zeroed before bonus mode begins so that only hits made in this bonus round are
            // counted.
            bonusCoins = 0;
            CommonImpl.Players.Player player = CreepPlayerManager.Instance.CurrentPlayer;
            actionScenario = SyncCode.RunScenarioInstance(actionScenario, () =>
            {
                return new SyncScenario(
                    new ActionScenarioItem(() =>
                    {
                        // The first step sets the unlock flag, restarts the bonus timer and pauses
                        // the game before the mode change plays.
                        GameScenario.State.DailyWordUnlock = true;
                        bonusModeTimer = Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<GameConfigSingleton, Common.ServerVarSingletones.GameConfigs.GameConfig>.Instance.GameConfig.BonusModeDuration;
                        // The game stays paused through the mode change, the word display and the
                        // message, and resumes in the last step.
                        gameController.SetPause(true, false);
                    }),
                    new CompositeItem(
                        gameController.GenerateChangeGameModeScenario(GameMode.Bonus),
                        wordWidget.GenerateShowScenario(player.DailyTargetWord, player.DailyCurrentWord)
                    ),
                    new ActionScenarioItem(() =>
                    {
                        messageWidget.ShowMessage(UI.MessageWidgetItemType.BonusGame);
                    }),
                    new ActionScenarioItem(() =>
                    {
                        gameController.SetPause(false, false);
                    })
                );
            });
        }

        private void onBonusModeEnd()
        {
            // The bonus total is reported at once, before the scenario switches the mode back.
            AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.BonusModeComplite, bonusCoins);
            CommonImpl.Players.Player player = CreepPlayerManager.Instance.CurrentPlayer;
            actionScenario = SyncCode.RunScenarioInstance(actionScenario, () =>
            {
                // Waits 0.2 seconds, pauses, then plays the mode change to default together with a
                // countdown widget timer called with 3 and 0.8, then resumes play.
                return new SyncScenario(
                new TimeWaiterScenarioItem(0.2f, true),
                new ActionScenarioItem(() =>
                {
                    gameController.SetPause(true, false);
                }),
                new CompositeItem(
                    gameController.GenerateChangeGameModeScenario(GameMode.Default),
                    countdownWidget.GenerateTimerScenario(3, 0.8f)
                ),
                new ActionScenarioItem(() =>
                {
                    gameController.SetPause(false, false);
                })
            );
            });
        }
    }
}

/*
 * Plays a one-time tutorial at the start of the player's first session. The start handler pauses,
 * resets the game and starts the teaching scenario. The scenario runs its steps in order: a short
 * unpaused stretch with a tap hint and finger, a pause until the teaching collider is clicked,
 * then normal play until OnCreepPassed clears the teaching flag, after which the widget is
 * restored.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Scripts.Scenes.MainScene.UI.Teaching;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Creeps;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.GameAspects
{
    public class TeachingAspect : GameAspect
    {
        [SerializeField] private TeachingWidget teachingWidget;
        
        /// <summary>
        /// Kept true while the tutorial runs and cleared by OnCreepPassed, which lets the last wait
        /// in the scenario finish.
        /// </summary>
        private bool teaching = false;
        private SyncScenario gameScenario;

        public override void OnGameSessionStart()
        {
            if(!CreepPlayerManager.Instance.CurrentPlayer.TeachingComplite)
            {
                teaching = true;
                // Marked complete at the start, so the tutorial is not shown again even if this
                // session is left early.
                CreepPlayerManager.Instance.CurrentPlayer.TeachingComplite = true;
                GameController.Instance.SetPause(true, false);
                GameController.Instance.Reset(true, true);
                gameScenario = SyncCode.RunScenarioInstance(gameScenario, generateTeachingScenario);
            }
        }

        public override void OnCreepPassed(Creep creep)
        {
            // Any creep that gets past ends the tutorial, whatever its type.
            teaching = false;
        }

        /// <summary>
        /// Builds the tutorial steps as a sequence; each wait stops the sequence until its time
        /// runs out or its condition holds.
        /// </summary>
        private SyncScenario generateTeachingScenario()
        {
            return new SyncScenario(
                new ActionScenarioItem(() =>
                {
                    teachingWidget.SetColliderState(true);
                }),
                new ActionScenarioItem(() =>
                {
                    teachingWidget.SaveMode = true;
                }),
                new ActionScenarioItem(() =>
                {
                    GameController.Instance.SetPause(false, false);
                }),
                new ActionScenarioItem(() =>
                {
                    teachingWidget.ShowTapToMoveMessage();
                }),
                new ActionScenarioItem(() =>
                {
                    teachingWidget.ShowFinger();
                }),
                new TimeWaiterScenarioItem(1, true),
                new ActionScenarioItem(() =>
                {
                    // Play runs for one second to show movement, then pauses until the player
                    // taps.
                    GameController.Instance.SetPause(true, false);
                }),
                new GlobalEventConditionWaiter<TeachingColliderClickEvent>((TeachingColliderClickEvent e) =>
                {
                    return true;
                }),
                new ActionScenarioItem(() =>
                {
                    teachingWidget.HideFinger();
                }),
                new TimeWaiterScenarioItem(1.5f, true),
                new ActionScenarioItem(() =>
                {
                    teachingWidget.HideUI();
                }),
                new ActionScenarioItem(() =>
                {
                    GameController.Instance.SetPause(false, false);
                }),
                new SimpleConditionWaiter(() =>
                {
                    return !teaching;
                }),
                new ActionScenarioItem(() =>
                {
                    teachingWidget.SaveMode = false;
                }),
                new ActionScenarioItem(() =>
                {
                    teachingWidget.SetColliderState(false);
                })
                );
        }
    }
}

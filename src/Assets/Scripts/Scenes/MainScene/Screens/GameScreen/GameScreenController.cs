/*
 * Shows and hides the gameplay screen around the game controller. The show sequence resets the
 * controller, pauses it and empties the progress bar, then runs the base show scenario, and only
 * after that starts the game. Hiding pauses and deactivates the controller before the base hide
 * scenario runs.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Scripts.Scenes.MainScene.Gameplay.Foreground;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameScreen
{
    /// <summary>
    /// Show context whose NewSession flag is passed on to GameController.Reset.
    /// </summary>
    public class GameScreenContext
    {
        public GameScreenContext(bool newSession)
        {
            NewSession = newSession;
        }

        public bool NewSession { get; protected set; }
    }

    public class GameScreenController : ScreenController
    {
		[SerializeField]
        private GameController gameController;

        [SerializeField]
        private ForegroundController foregroundController;

        public override ScreenType ScreenType
        {
            get
            {
                return ScreenType.Game;
            }
        }

        public override SyncScenario GenerateShowScenario(object contextObj, bool addToStack)
        {
            // This is a direct cast, so a context of another type throws here. A null context
            // passes the cast but fails when the first action reads NewSession.
            GameScreenContext context = (GameScreenContext)contextObj;

            return new SyncScenario(
                    new ActionScenarioItem(() =>
                    {
                        Singleton<CreepPlayerManager>.Instance.CurrentPlayer.ActualizeDailyWord();
                        gameController.gameObject.SetActive(true);
						gameController.Reset(context.NewSession, false);
                        gameController.SetPause(true, false);
                        // Clear(true) also returns the progress splice to its starting x.
                        gameController.GameProgressWidget.Clear(true);

                    }),
                    base.GenerateShowScenario(null, false),
                    new ActionScenarioItem(() =>
                    {
                        gameController.StartGame();
                    })
                );
        }
        public override SyncScenario GenerateHideScenario(bool removeFromStack)
        {
            return new SyncScenario(
                    new ActionScenarioItem(() =>
                    {
                        // The base hide runs with removeFromStack false whatever this call was
                        // given, just as the base show runs with a null context and addToStack
                        // false.
                        gameController.SetPause(true, false);
                        gameController.gameObject.SetActive(false);
                    }),
                    base.GenerateHideScenario(false)
                );
        }
    }
}

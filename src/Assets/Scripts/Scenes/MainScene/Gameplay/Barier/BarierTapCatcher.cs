/*
 * Passes a press on this object to GameController.OnMoveBarier and ignores the release call, where
 * pressed is false.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Barier
{
    public class BarierTapCatcher : MonoBehaviour
    {
        [SerializeField]
        private GameController gameController;

        void OnPress(bool pressed)
        {
            if (pressed)
            {
                gameController.OnMoveBarier();
            }
        }
    }
}

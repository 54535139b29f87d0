/*
 * Makes the object bounce without end. Whenever no jump is running, it starts one that rises to
 * local y 10 in 0.3 s with quad ease-in, then drops back to the origin in 0.2 s with quad
 * ease-out.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Barier
{
    public class BallJumpWidget : MonoBehaviour
    {
        private SyncScenario jumpScenario;
    
        void FixedUpdate()
        {
            // Because the check runs in FixedUpdate, the next jump begins at the first physics
            // step after the last one completes. The targets also set local x and z to 0.
            if (jumpScenario == null || jumpScenario.IsComplete())
            {
                jumpScenario = new SyncScenario(
                    new MoveTween(gameObject, new Vector3(0, 10, 0), 0.3f, EaseType.QuadIn, TweenSpace.Local, TweenEndValueType.To),
                    new MoveTween(gameObject, new Vector3(0, 0, 0), 0.2f, EaseType.QuadOut, TweenSpace.Local, TweenEndValueType.To));
                jumpScenario.Play();
            }
        }
    }
}

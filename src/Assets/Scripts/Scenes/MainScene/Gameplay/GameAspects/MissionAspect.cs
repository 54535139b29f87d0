/*
 * Keeps missionShow true for 3 seconds after each session reset, counting down with Time.deltaTime
 * and clearing the flag once the timer drops below zero.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.GameAspects
{
    public class MissionAspect : GameAspect
    {
        private bool missionShow;
        private float timer;

        public override void OnGameSessionReset()
        {
            missionShow = true;
            timer = 3;
        }

        public override void Update()
        {
            if(missionShow)
            {
                timer -= Time.deltaTime;
                if(timer < 0)
                {
                    missionShow = false;
                }
            }
        }
    }
}

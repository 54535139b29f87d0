/*
 * Uses up one trial skin session on each reset and shows the trial skin while any remain. With
 * TrialSkinRemain at 2, a reset leaves 1 and shows the trial skin; the next reset leaves 0 and
 * shows the current skin.
 */
using System.Collections.Generic;
using Assets.Scripts.CommonImpl.Players;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Creeps;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.GameAspects
{
    public class SkinAspect : GameAspect
    {
        [SerializeField] private BarierController barier;
        [SerializeField] private GameController gameController;
        
        public override void OnGameSessionReset()
        {
            Player player = CreepPlayerManager.Instance.CurrentPlayer;
            player.TrialSkinRemain --;
            barier.SkinType = player.TrialSkinRemain > 0 ? player.TrialSkin : player.CurrentSkin;
        }

        public override void OnGameSessionRevive()
        {

        }

        public override void OnCreepsHit(List<Creep> allCreeps, List<Creep> friendlyCreeps, List<Creep> dangerousCreeps)
        {

        }
    }
}

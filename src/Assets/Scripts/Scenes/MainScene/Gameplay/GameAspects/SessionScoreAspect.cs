/*
 * Keeps the session score, the coin count and the hit sounds up to date. Reset and revive zero the
 * score fields on both the session data and the resource bar. Friendly spawns and collected coins
 * are counted in the session data. Score grows only when a dangerous creep gets past.
 */
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.UI;
using System.Collections.Generic;
using Assets.Scripts.Scenes.MainScene.Creeps.Impl;
using Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Impl.CreepViews;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.GameAspects
{
    public class SessionScoreAspect : GameAspect
    {
        [SerializeField] private GameController gameController;
        [SerializeField] private StikerCollection stikers;
        [SerializeField] private ResourceBar resourceBar;

        public override void OnGameSessionReset()
        {
            gameController.SessionData.Score = 0;
            resourceBar.Score = 0;
            resourceBar.SubsessionScore = 0;
            resourceBar.Coins = CreepPlayerManager.Instance.CurrentPlayer.Coins;
        }

        public override void OnGameSessionStop()
        {
        }

        public override void OnGameSessionRevive()
        {
            // A revive keeps the total score and starts only the subsession score again.
            gameController.SessionData.SubsessionScore = 0;
            resourceBar.SubsessionScore = gameController.SessionData.SubsessionScore;
        }

        public override void OnCreepSpawn(Creep creep)
        {
            if(CreepTypeUtils.IsFriendlyCreepType(creep.CreepType))
            {
                gameController.SessionData.SpawnCoins ++;
            }
        }

        public override void OnCreepsHit(List<Creep> allCreeps, List<Creep> friendlyCreeps, List<Creep> dangerousCreeps)
        {
            // Letter creeps from the daily mission are kept apart from plain coins, so letters
            // never add to the player's coins.
            if(!ListHelper.IsEmpty(friendlyCreeps))
            {
                int coinsCount = 0;
                int charCount = 0;
                for(int i = 0; i < friendlyCreeps.Count; i ++)
                {
                    CoinCreepController controller = friendlyCreeps[i] as CoinCreepController;
                    if(null != controller && controller.ViewType == CreepViewType.Char)
                    {
                        charCount++;
                    }else
                    {
                        coinsCount++;
                    }
                }
                if(coinsCount > 0)
                {
                    CreepPlayerManager.Instance.CurrentPlayer.Coins += coinsCount;
                    gameController.SessionData.TakenCoins += coinsCount;
                }
                // If any letter was hit, the letter sound plays instead of the coin sound; the
                // coin sound has a separate bonus mode version.
                if(charCount > 0)
                {
                    CreepsSoundProvider.PlaySound(SoundType.CreepHitChar);
                }else
                {
                    CreepsSoundProvider.PlaySound(GameController.Instance.GameMode == GameMode.Bonus ? SoundType.CreepHitCoinBonus : SoundType.CreepHitCoin);
                }
            }
            // The evil hit sound plays on top of any friendly sound when the same hit also struck
            // dangerous creeps.
            if(!ListHelper.IsEmpty(dangerousCreeps))
            {
                CreepsSoundProvider.PlaySound(SoundType.CreepHitEvil);
            }
        }

        public override void OnCreepPassed(Creep creep)
        {
            // Points come from dangerous creeps that get past, not from hits: three that pass
            // raise both Score and SubsessionScore by 3.
            if(CreepTypeUtils.IsDangerousCreepType(creep.CreepType))
            {
                gameController.SessionData.Score++;
                gameController.SessionData.SubsessionScore++;
                resourceBar.Score = gameController.SessionData.Score;
                resourceBar.SubsessionScore = gameController.SessionData.SubsessionScore;
            }
        }
    }
}

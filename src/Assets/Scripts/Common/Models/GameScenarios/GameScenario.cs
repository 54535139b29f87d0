/*
 * Static helpers that step through a scripted sequence stored in the current player's
 * GameScenarioState. The game config supplies lists of roulette values and game-over offers, and
 * the state holds indexes into them. GoToNextOffer moves to the next offer and records the spin
 * counter's current value as that offer's start. TakeGatchaSpin and TakeRouletteSpin then
 * increment the counters. IsOfferComplite compares the counters with the recorded start, so offer
 * changes must go through GoToNextOffer for those comparisons to mean anything.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.CommonImpl.Players.PlayerFieldsData;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents;
using Assets.PriteLor.Scripts.Core.Helpers;

namespace Assets.Scripts.Common.Models.GameScenarios {
    public class GameScenario {


        public GameScenario() {
        }

        /// <summary>
        /// Fetched on every access from the current player, so every change lands on whichever
        /// player object CreepPlayerManager holds at that moment.
        /// </summary>
        public static GameScenarioState State {
            get { return CreepPlayerManager.Instance.CurrentPlayer.GameScenarioState; }
        }

        /// <summary>
        /// Only advances GatchaIndex. The return value is always null, because default(bool?) has
        /// no value.
        /// </summary>
        public static bool? TakeGatchaSpin() {
            State.GatchaIndex++;
            return default(bool?);
        }

        /// <summary>
        /// Returns the configured value at the current index, or -1 once the index passes the end,
        /// and advances the index either way. For example, with spins [5, 10], successive calls
        /// return 5, 10, -1, -1 while RouletteIndex goes from 0 to 4.
        /// </summary>
        public static int TakeRouletteSpin() {
            var vals = ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.ScenarioRouletteSpins;
            var result = State.RouletteIndex < vals.Count ? vals[State.RouletteIndex] : -1;

            State.RouletteIndex++;
            return result;
        }
        
        /// <summary>
        /// Reads the offer at OfferIndex without advancing. Once the index reaches the list's
        /// length, it returns Undefined.
        /// </summary>
        public static GameOverSubscreenType GetCurrentOffer() {
            var offers = ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.ScenarioOffers;
            var result = State.OfferIndex < offers.Count ? offers[State.OfferIndex] : GameOverSubscreenType.Undefined;

            return result; 
        }
    
        /// <summary>
        /// Gacha-type offers count as complete once at least one gacha spin has been taken since
        /// the offer began; for example, a start of 2 and an index of 3 give true. Roulette works
        /// the same way with its own counter. FirstWeekAward and DailyWord depend on their unlock
        /// flags. Every other type, including Undefined, returns true.
        /// </summary>
        public static bool IsOfferComplite( GameOverSubscreenType sbType ) {
            if(sbType == GameOverSubscreenType.GatchaAvalible || sbType == GameOverSubscreenType.GatchaWithVideo
                                         || sbType == GameOverSubscreenType.GatchaWithFacebook || sbType == GameOverSubscreenType.GatchaWithTwitter
                                         || sbType == GameOverSubscreenType.GatchaWithRate 
                                         ) 
                return State.GatchaIndex > State.OfferGatchaStartIndex;
                
            else if (sbType == GameOverSubscreenType.Roulette) 
                return State.RouletteIndex > State.OfferRouletteStartIndex;

            else if (sbType == GameOverSubscreenType.FirstWeekAward)
                return State.GameAwardUnlock;
            
            else if (sbType == GameOverSubscreenType.DailyWord)
                return State.DailyWordUnlock;

            return true;
        }

    
        /// <summary>
        /// Increments the index before reading, so the returned offer is the new current one. The
        /// start index is recorded at switch time so IsOfferComplite can detect spins taken after
        /// it. Roulette and Undefined offers leave the gacha start untouched.
        /// </summary>
        public static GameOverSubscreenType GoToNextOffer() {
            State.OfferIndex++;
            var newOffer = GetCurrentOffer();
            if(newOffer == GameOverSubscreenType.GatchaAvalible || newOffer == GameOverSubscreenType.GatchaWithVideo
                || newOffer == GameOverSubscreenType.GatchaWithFacebook || newOffer == GameOverSubscreenType.GatchaWithTwitter
                || newOffer == GameOverSubscreenType.GatchaWithRate
            )
                State.OfferGatchaStartIndex = State.GatchaIndex;

            else if (newOffer == GameOverSubscreenType.Roulette)
                State.OfferRouletteStartIndex = State.RouletteIndex;
            
            return newOffer;
        }
    }
}

/*
 * Binds the server variable named GameConfig to a GameConfig object read as JSON and supplies the
 * full default value through the ServerVarSingleton base. generateDefault builds every setting as
 * a local and passes them all by position to the long GameConfig constructor. That constructor
 * converts roulette sector enums to ints and keeps the rest as given. DefaultValue calls
 * generateDefault on each read, so each read returns new collections. Changes are logged through
 * ServerVarSerializer.
 */
using System;
using DravonexFramework;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.Configuration.JSONSerialization;
using Assets.DravonexFramework.Scripts.Core.DravonexMath;
using Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars.Format;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars.Format;
using System.Collections.Generic;
using Assets.Scripts.Common.Models.PlayerDayAward;
using Assets.Scripts.Common.Roulette;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents;


namespace Assets.Scripts.Common.ServerVarSingletones
{
    public class GameConfigSingleton : ServerVarSingleton<GameConfigSingleton, GameConfig>
    {
        public const string VAR_NAME = "GameConfig";

        public GameConfigSingleton()
        { }

        public override string VarName => VAR_NAME;
        protected override IServerVarFormat VarFormat => new JsonServerVarFormat();
        protected override GameConfig DefaultValue => generateDefault();

        public GameConfig GameConfig => ServerVar.Value;

        protected override void onVarValueChanged()
        {
            // Logs through ServerVarSerializer, while LevelsConfigSingleton logs through its
            // VarFormat.
            DebugController.Log("GameConfigSingleton.onVarValueChanged(): " + ServerVarSerializer.SerializeValue(GameConfig));
        }

        private GameConfig generateDefault()
        {
            // 12 hours as minutes: TotalMinutes is 720.0, cast to 720; GameConfig turns it back
            // into a TimeSpan.
            int freeSpinDurationMin = (int)new TimeSpan(hours: 12, minutes: 0, seconds: 0).TotalMinutes;
            int freeSpinsCount = 4;
            // Passed in the stockDurationMin position of the GameConfig constructor, so it sets
            // StockDuration.
            int lifeDurationMin = (int)new TimeSpan(hours: 12, minutes: 0, seconds: 0).TotalMinutes;
            // GetRandomWord indexes into this list, so it must not be empty.
            List<string> dailyWords = new List<string>
            {
                "Fun", "Run", "Pixel", "Drop", "TMT", "Box", "Fall", "Win", "Lol"
            };
            int dailyMissionDurationMin = (int)new TimeSpan(hours: 12, minutes: 0, seconds: 0).TotalMinutes;
            float bonusModeTime = 25f;
            SkinType defaultSkin = SkinType.Default;
            // Spin costs are 500 for gatcha and 300 for roulette, stored under keys f8 and f10.
            int gatchaSpinCost = 500;

            // One segment with Duration 3 whose start and end values are both 1, with Smooth off;
            // written under f9 by PiecewiseFunctionJsonConverter.
            PiecewiseFloatFunction gatchaSkinCostFunction = new PiecewiseFloatFunction
            {
                SubFunctions = new List<BoundedFloatFunction>
                {
                    new BoundedFloatFunction
                    {
                        Duration = 3f,
                        StartValue = 1,
                        EndValue = 1,
                        Function = new SimulateFunctionProvider()
                    }
                },
                Smooth = false
            };

            int rouletteSpinCost = 300;
            // Same shape as the gatcha function but with start and end values of 4; stored under
            // f11.
            PiecewiseFloatFunction rouletteSkinCostFunction = new PiecewiseFloatFunction
            {
                SubFunctions = new List<BoundedFloatFunction>
                {
                    new BoundedFloatFunction
                    {
                        Duration = 3f,
                        StartValue = 4,
                        EndValue = 4,
                        Function = new SimulateFunctionProvider()
                    }
                },
                Smooth = false
            };

            // Seven items, each with a type, an amount and a float; six give coins from 10 to 400,
            // and the last gives one spin.
            RouletteItemsSet rouletteItemsSet = new RouletteItemsSet(new List<RouletteItem>
            {
                new RouletteItem(RouletteItemType.Coins, 10, 100f),
                new RouletteItem(RouletteItemType.Coins, 15, 95f),
                new RouletteItem(RouletteItemType.Coins, 20, 80f),
                new RouletteItem(RouletteItemType.Coins, 25, 80f),
                new RouletteItem(RouletteItemType.Coins, 100, 25f),
                new RouletteItem(RouletteItemType.Coins, 400, 8f),
                new RouletteItem(RouletteItemType.Spins, 1, 2f),
            });

            // Each reward source defaults to 450 coins; only the trial bonus differs, at 500.
            int videoCoinsAmount = 450;
            int rateCoinsAmount = 450;
            int facebookCoinsAmount = 450;
            int twitterCoinsAmount = 450;
            int teltetroCoinsAmount = 450;
            int trialBonusCoinsAmount = 500;

            // Five day awards: four of 450 coins, then one of a single skin.
            List<DayAward> dayAwards = new List<DayAward>
            {
                new DayAward(new List<DayAwardItem>
                {
                    new DayAwardItem(DayAwardItemType.Coins, 450),
                }),
                new DayAward(new List<DayAwardItem>
                {
                    new DayAwardItem(DayAwardItemType.Coins, 450),
                }),
                new DayAward(new List<DayAwardItem>
                {
                    new DayAwardItem(DayAwardItemType.Coins, 450)
                }),
                new DayAward(new List<DayAwardItem>
                {
                    new DayAwardItem(DayAwardItemType.Coins, 450)
                }),
                new DayAward(new List<DayAwardItem>
                {
                    new DayAwardItem(DayAwardItemType.Skins, 1)
                }),
            };

            // Empty by default; the constructor stores this list as it is.
            List<GameOverSubscreenType> scenarioOffers = new List<GameOverSubscreenType>();

            // The GameConfig constructor casts these enum values to int and stores them under f20
            // as a list of ints.
            List<RouletteSectorIndex> scenarioRouletteSpins = new List<RouletteSectorIndex>
                {RouletteSectorIndex.Coins_400, RouletteSectorIndex.Spins_1, RouletteSectorIndex.Skin};

            int scenarioDelaySets = 2;
            float bgSpeed = 28f;
            float reviveCooldown = 5f;

            // Five game-over subscreen types listed by default, stored under f24.
            List<GameOverSubscreenType> disabledGameOverSubscreenTypes = new List<GameOverSubscreenType>
            {
                GameOverSubscreenType.GatchaWithRate,
                GameOverSubscreenType.GatchaWithTwitter,
                GameOverSubscreenType.GatchaWithFacebook,
                GameOverSubscreenType.TrySkin,
                GameOverSubscreenType.GatchaWithTeltetro
            };

            // Arguments are matched by position across 25 parameters, with several runs of ints. A
            // swap between same-typed neighbours still compiles, so this order must mirror the
            // constructor's.
            return new GameConfig(
                freeSpinDurationMin, freeSpinsCount,
                lifeDurationMin,
                dailyWords, dailyMissionDurationMin,
                bonusModeTime, defaultSkin,
                gatchaSpinCost, gatchaSkinCostFunction,
                rouletteSpinCost, rouletteSkinCostFunction,
                rouletteItemsSet,
                videoCoinsAmount, rateCoinsAmount, facebookCoinsAmount, twitterCoinsAmount, teltetroCoinsAmount,
                trialBonusCoinsAmount,
                dayAwards, 
                scenarioOffers, scenarioRouletteSpins, scenarioDelaySets, bgSpeed, reviveCooldown, disabledGameOverSubscreenTypes);
        }
    }
}

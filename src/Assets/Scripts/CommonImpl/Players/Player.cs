/*
 * Holds a player's saved profile, serialized with Newtonsoft.Json under the listed keys, together
 * with the rules that keep it current. The constructor sets nothing, so lists and nested objects
 * stay null until ResetToDefault runs or JSON fills them. Some setters have side effects: Coins
 * reports gains to CreepAOP and raises a ResourceUpdateEvent, and Music drives CreepsMusicAudio
 * volume. Time-based parts such as the daily word and the skin stock are refreshed lazily by the
 * Actualize methods, and Append merges another profile into this one field by field.
 */
using DravonexFramework;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Audio;
using Assets.Scripts.CommonImpl.Players.PlayerFieldsData;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.CommonImpl.Players
{
    public class Player : Assets.DravonexFramework.Scripts.Core.Players.IPlayer
    {
        public Player()
        {
        }


        [JsonProperty("firstSession")]
        public bool FirstApplicationSession
        {
            get;
            set;
        }

        [JsonProperty("adsRemoved")]
        public bool AdsRemoved
        {
            get;
            set;
        }

        [JsonProperty("rated")]
        public bool Rated
        {
            get;
            set;
        }


        [JsonProperty("facebook")]
        public bool FacebookSubscribe
        {
            get;
            set;
        }

        [JsonProperty("twitter")]
        public bool TwitterSubscribe
        {
            get;
            set;
        }

        [JsonProperty("avalibleTeltetroUrls")]
        public List<Scenes.MainScene.Screens.GameOverScreen.SubContents.TeltetroUrlType> AvalibleTeltetroUrls
        {
            get;
            set;
        }

        [JsonIgnore]
        private bool sound;

        [JsonProperty("sound")]
        public bool Sound
        {
            get
            {
                return sound;
            }
            set
            {
                sound = value;
            }       
        }

        [JsonIgnore]
        private bool music;

        [JsonProperty("music")]
        public bool Music
        {
            get
            {
                return music;
            }
            set
            {
                // Music is applied to the audio when assigned: true sets the music volume factor
                // to 1 and false sets it to 0. ApplySettings reassigns it so that a loaded value
                // reaches the audio.
                CreepsMusicAudio.Instance.VolumeAdjusting = value ? 1.0f : 0.0f;
                music = value;
            }
        }

        [JsonProperty("notificationID")]
        public string NotificationID
        {
            get;
            set;
        }


        [JsonProperty("currentSkin")]
        public SkinType CurrentSkin
        {
            get;
            set;
        }

        [JsonProperty("unlockedSkins")]
        public List<SkinType> UnlockedSkins
        {
            get;
            set;
        }


        [JsonProperty("trialSkin")]
        public SkinType TrialSkin
        {
            get;
            set;
        }

        [JsonProperty("trialSkinRemain")]
        public int TrialSkinRemain
        {
            get
            {
                return trialSkinRemain;
            }
            set
            {
                trialSkinRemain = value < 0 ? 0 : value;
            }
        }

        [JsonIgnore]
        private int trialSkinRemain;


        [JsonProperty("dailyCurrentWord")]
        public string DailyCurrentWord
        {
            get;
            set;
        }

        [JsonProperty("dailyTargetWord")]
        public string DailyTargetWord
        {
            get;
            set;
        }

        [JsonProperty("dailyMissionDateTime")]
        public DateTime DailyMissionDateTime
        {
            get;
            set;
        }


        /// <summary>
        /// The balance is serialized through this private field rather than through Coins, so
        /// loading JSON writes it directly without reporting a gain or raising the update event.
        /// </summary>
        [JsonProperty("coins")]
        private long coins;


        [JsonIgnore]
        public long Coins
        {
            get
            {
                return coins;
            }
            set
            {
                // Only increases are reported, with the difference as the amount. Going from 100
                // to 150 advises TakeCoins with 50, and decreases report nothing.
                if (value > coins)
                    CreepAOP.Instance.Advice(CreepJoinPoint.TakeCoins, (int)(value - coins));
                
                // Negative balances are clamped to 0, and the resource event is raised on every
                // assignment, including one that leaves the value unchanged.
                coins = value < 0 ? 0 : value;
                GlobalEventManager.Instance.Raise(new Scenes.MainScene.UI.ResourceUpdateEvent());
            }
        }


        [JsonProperty("stockSkinPack")]
        public SkinPackType StockSkinPack
        {
            get;
            set;
        }

        [JsonProperty("stockDateTime")]
        public DateTime StockDateTime
        {
            get;
            set;
        }

        [JsonProperty("gatcha")]
        public Gatcha Gatcha
        {
            get;
            protected set;
        }

        [JsonProperty("roulette")]
        public Roulette Roulette
        {
            get;
            protected set;
        }

        [JsonIgnore]
        public SkinType ActualRouletteSkin
        {
            get
            {
                // Reading this property can change Roulette.Skin. When no skin is chosen, or the
                // chosen one has since been unlocked, a new one is drawn from
                // RouletteSkinExtradition and stored, so later reads return it.
                if (Roulette.Skin == SkinType.Undefined ||
                    UnlockedSkins.Contains(Roulette.Skin))
                {
                    Roulette.Skin = new Common.Models.Skins.SkinExtradition.SkinExtraditionImpl.RouletteSkinExtradition().ExtraditeSkin();
                }
                return Roulette.Skin;
            }
        }

        [JsonProperty("weekAward")]
        public WeekAward WeekAward
        {
            get;
            protected set;
        }


        [JsonProperty("totalSet")]
        public int TotalSet
        {
            get
            {
                return totalSet;
            }
            set
            {
                totalSet = value < 0 ? 0 : value;
            }
        }

        [JsonIgnore]
        private int totalSet;

        [JsonProperty("awardStorage")]
        public AwardStorage AwardStorage
        {
            get;
            protected set;
        }

        [JsonProperty("buyedProducts")]
        public List<CommonImpl.Billing.ProductType> BuyedProductTypes
        {
            get;
            set;
        }

        [JsonProperty("lastDungeonPosition")]
        public DungeonPosition LastDungeonPosition
        {
            get;
            set;
        }

        [JsonIgnore]
        public PresetupDungeon LastDungeon
        {
            get
            {
                // This is resolved on every read, and the lookup uses the normalized form of the
                // stored position rather than the raw saved value.
                return PresetupLocations.Instance.GetDungeon(PresetupLocations.Instance.NormalizePosition(LastDungeonPosition));
            }
        }

        [JsonProperty("selectedDungeonPosition")]
        public DungeonPosition SelectedDungeonPosition
        {
            get;
            set;
        } 

        [JsonIgnore]
        public PresetupDungeon SelectedDungeon
        {
            get
            {
                return PresetupLocations.Instance.GetDungeon(PresetupLocations.Instance.NormalizePosition(SelectedDungeonPosition));
            }
        } 

        [JsonProperty("godMode")]
        public bool GodMode
        {
            get;
            set;
        }

        [JsonProperty("stars")]
        public Dictionary<string, int> Stars
        {
            get;
            set;
        } 

        [JsonProperty("teachingComplite")]
        public bool TeachingComplite
        {
            get;
            set;
        }

        [JsonProperty("gameScenarioState")]
        public GameScenarioState GameScenarioState
        {
            get;
            set;
        }


        /// <summary>
        /// This is protected but serialized, so the skin picked for the week award survives saves.
        /// Only GetWeekAwardSkin and ResetToDefault touch it here.
        /// </summary>
        [JsonProperty("weekAwardSkin")]
        protected SkinType WeekAwardSkin
        {
            get;
            set;
        }

        /// <summary>
        /// Sets every field to its starting value. This is the only place in this class that
        /// creates Gatcha, Roulette, WeekAward, AwardStorage and GameScenarioState.
        /// </summary>
        public void ResetToDefault()
        {
            FirstApplicationSession = true;

            AdsRemoved = false;
            Rated = false;

            FacebookSubscribe = false;
            TwitterSubscribe = false;

            Sound = true;
            Music = true;

            LastDungeonPosition = new DungeonPosition(0, 0);
            SelectedDungeonPosition = new DungeonPosition(0, 0);

            WeekAwardSkin = SkinType.Undefined;
            CurrentSkin = GameConfigSingleton.Instance.GameConfig.DefaultSkin;
            UnlockedSkins = new List<SkinType>()
            {
                GameConfigSingleton.Instance.GameConfig.DefaultSkin
            };

            Gatcha = new Gatcha();
            Gatcha.Reset();

            Roulette = new Roulette();
            Roulette.Reset();

            TrialSkin = SkinType.Undefined;
            TrialSkinRemain = 0;

            DailyCurrentWord = string.Empty;
            DailyTargetWord = string.Empty;
            // This is placed two mission durations in the past so the next ActualizeDailyWord
            // finds the mission expired and draws a fresh target. Because the target word is
            // empty, no completion is reported for that first rollover.
            DailyMissionDateTime = DateTime.UtcNow - GameConfigSingleton.Instance.GameConfig.DailyMissionDuration - GameConfigSingleton.Instance.GameConfig.DailyMissionDuration;

            // This goes through the Coins setter, so when the balance starts below 500 it also
            // advises TakeCoins with the difference and raises the resource event.
            Coins = 500;

            StockSkinPack = SkinPackType.Undefined;
            StockDateTime = DateTime.UtcNow;

            WeekAward = new WeekAward();
            WeekAward.Reset();

            TotalSet = 0;

            AwardStorage = new AwardStorage();
            AwardStorage.Reset();

            BuyedProductTypes = new List<CommonImpl.Billing.ProductType>();

            GodMode = false;
            Stars = new Dictionary<string, int>();          

            TeachingComplite = false;

            GameScenarioState = new GameScenarioState();
            GameScenarioState.ResetToDefault();

            AvalibleTeltetroUrls = new List<Scenes.MainScene.Screens.GameOverScreen.SubContents.TeltetroUrlType>()
            {
                Scenes.MainScene.Screens.GameOverScreen.SubContents.TeltetroUrlType.Facebook,
                Scenes.MainScene.Screens.GameOverScreen.SubContents.TeltetroUrlType.Instagram,
                Scenes.MainScene.Screens.GameOverScreen.SubContents.TeltetroUrlType.Twitter,
                Scenes.MainScene.Screens.GameOverScreen.SubContents.TeltetroUrlType.Vk
            };
        }


        /// <summary>
        /// Returns the week award skin. Once the day counter is past 4, the stored skin is returned
        /// unchanged, even if it is Undefined or already unlocked. Before that, a new skin is
        /// picked whenever none is stored or the stored one is no longer locked.
        /// </summary>
        public SkinType GetWeekAwardSkin()
        {
            var shouldGenerateSkin = WeekAward.DaysCounter > 4;
            if (shouldGenerateSkin)
                return WeekAwardSkin;
            else if (WeekAwardSkin == SkinType.Undefined ||
                     !SkinHelper.IsSkinLocked(WeekAwardSkin))
            {
                var lockedSkins = SkinHelper.GetLockedSkins();
                if (!ListHelper.IsEmpty(lockedSkins))
                {
                    // Locked skins are grouped by pack, and the pack with the fewest locked skins
                    // wins, with ties keeping the first key. For example, pack A with 1 locked
                    // skin and pack B with 3 give A.
                    var packs = new Dictionary<SkinPackType, List<SkinType>>();
                    foreach (var skin in lockedSkins)
                    {
                        var packType = SkinTypeHelper.GetPackType(skin);
                        if (!packs.ContainsKey(packType))
                            packs.Add(packType, new List<SkinType>());
                        packs[packType].Add(skin);
                    }

                    var packkeys = packs.Keys.ToList();
                    var targetkey = packkeys[0];
                    var targetlen = packs[targetkey].Count;
                    foreach (var packkey in packkeys)
                    {
                        if (packs[packkey].Count < targetlen)
                        {
                            targetkey = packkey;
                            targetlen = packs[packkey].Count;
                        }
                    }

                    WeekAwardSkin = RandomHelper.TakeRandomElement(packs[targetkey]);
                }
                else
                {
                    // When nothing is left locked, a random already unlocked skin is used.
                    WeekAwardSkin = RandomHelper.GetRandomElement(UnlockedSkins);
                }
            }
            return WeekAwardSkin;
        }

        public int GetDungeonStars(DungeonPosition dungeonPosition)
        {
            return Stars.ContainsKey(dungeonPosition.Key) ? Stars[dungeonPosition.Key] : 0;
        }

        public void SetDungeonStars(DungeonPosition dungeonPosition, int starsValue)
        {
            // Stars only ever rise. With 2 stored, setting 1 changes nothing and setting 3 stores
            // 3. Setting 0 on a missing key adds no entry.
            var currStars = GetDungeonStars(dungeonPosition);
            if (currStars < starsValue)
            {
                if (Stars.ContainsKey(dungeonPosition.Key))
                    Stars[dungeonPosition.Key] = starsValue;
                else
                    Stars.Add(dungeonPosition.Key, starsValue);
            }
        }

        public void TakeStorageAward()
        {
            // Moves the stored coins into the balance through the Coins setter, which reports the
            // gain and raises the event. It then empties the storage so the same coins cannot be
            // taken twice.
            if (AwardStorage.Coins > 0)
            {
                DebugController.Log("TakeStorageAward() Coins = " + AwardStorage.Coins);
                Coins += AwardStorage.Coins;
                AwardStorage.Coins = 0;
            }
        }

        public bool TryUpdateProgress(long dungeonPositionCode, bool withUpdateSocial = true)
        {
            return TryUpdateProgress(DungeonPosition.CodeToPosition((int)dungeonPositionCode), withUpdateSocial);
        }

        public bool TryUpdateProgress(DungeonPosition dungeonPosition, bool withUpdateSocial = true)
        {
            // Progress only moves forward, compared against the normalized position. A lower or
            // equal position returns false and changes nothing.
            dungeonPosition = PresetupLocations.Instance.NormalizePosition(dungeonPosition);
            if (LastDungeonPosition < dungeonPosition)
            {
                LastDungeonPosition = dungeonPosition;
                if (withUpdateSocial)
                {
                    // Social authorization runs only after real progress and when the caller asks
                    // for it. Append passes false.
                    Singleton<CreepSocialManager>.Instance.Authorize(true);
                }
                return true;
            }

            return false;
        }

        public bool IsBuyedProduct(CommonImpl.Billing.ProductType productType)
        {
            return BuyedProductTypes.Contains(productType);
        }

        public void AddBuyedProduct(CommonImpl.Billing.ProductType productType)
        {
            if (!BuyedProductTypes.Contains(productType))
                BuyedProductTypes.Add(productType);
        }


        public bool IsEmpty
        {
            get
            {
                // A profile counts as empty while it is still on its first session and has neither
                // rated nor removed ads. No other fields are checked.
                return FirstApplicationSession &&
                       !Rated &&
                       !AdsRemoved;
            }
        }

        /// <summary>
        /// Merges another profile into this one, keeping the more advanced value of each field
        /// rather than overwriting it.
        /// </summary>
        public void Append(Player other)
        {
            TryUpdateProgress(other.LastDungeonPosition, false);

            // First session stays true only if both profiles are on their first session. The
            // rated, subscription and ads-removed flags stay true if either profile has them set.
            FirstApplicationSession &= other.FirstApplicationSession;

            Rated |= other.Rated;
            FacebookSubscribe |= other.FacebookSubscribe;
            TwitterSubscribe |= other.TwitterSubscribe;

            AdsRemoved |= other.AdsRemoved;
            Sound = other.Sound;
            Music = other.Music;

            // The daily mission with the later start wins. Its dates and both words are copied
            // together so the current and target words stay consistent.
            if (other.DailyMissionDateTime > DailyMissionDateTime)
            {
                DailyMissionDateTime = other.DailyMissionDateTime;
                DailyTargetWord = other.DailyTargetWord;
                DailyCurrentWord = other.DailyCurrentWord;
            }

            // A stock offer already running here is kept. The other profile's offer is taken only
            // when this profile has none.
            if (StockSkinPack == SkinPackType.Undefined && other.StockSkinPack != SkinPackType.Undefined)
            {
                StockSkinPack = other.StockSkinPack;
                StockDateTime = other.StockDateTime;
            }

            var allSkins = new List<SkinType>(UnlockedSkins);
            foreach (var skin in other.UnlockedSkins)
                if (!allSkins.Contains(skin))
                    allSkins.Add(skin);
            UnlockedSkins = allSkins;

            if (other.TotalSet > TotalSet)
                TotalSet = other.TotalSet;

            // The larger balance is kept rather than the two being added, and the setter reports
            // the difference as a gain. For example, 300 here and 500 there leaves 500 and advises
            // 200.
            if (other.Coins > Coins)
                Coins = other.Coins;

            AwardStorage.Append(other.AwardStorage);

            foreach (var productType in other.BuyedProductTypes)
                if (!BuyedProductTypes.Contains(productType))
                    BuyedProductTypes.Add(productType);

            // Refreshes after the merge so an expired daily word or stock offer copied from either
            // profile is replaced at once.
            ActualizeDailyWord();
            ActualizeStock();
        }

        public bool IsDailyWordAvalible()
        {
            // Refreshes first, so an expired mission is replaced before the check. The word then
            // stays available until the current word is as long as the target.
            ActualizeDailyWord();
            return DailyCurrentWord.Length < DailyTargetWord.Length;
        }

        public void ActualizeDailyWord()
        {
            // When the mission has run longer than DailyMissionDuration, the old mission is closed
            // and a new one starts now with a target word drawn from the game config.
            var deltaMission = DateTime.UtcNow - DailyMissionDateTime;
            var missionDurataion = GameConfigSingleton.Instance.GameConfig.DailyMissionDuration;
            if (deltaMission > missionDurataion)
            {
                // Completion is reported only when there was a target. It passes true when the
                // collected word reached the target's length.
                if (DailyTargetWord.Length > 0) 
                    CreepAOP.Instance.Advice(CreepJoinPoint.WordQuestComplite, DailyCurrentWord.Length == DailyTargetWord.Length);

                var gameConfig = GameConfigSingleton.Instance.GameConfig;
                DailyCurrentWord = string.Empty;
                DailyTargetWord = gameConfig.GetRandomWord();
                DailyMissionDateTime = DateTime.UtcNow;
            }
            else
            {
                // Within a running mission, progress that is not a prefix of the target is
                // discarded. With target ABCD, the current word ABX resets to empty, while AB is
                // kept.
                if (!DailyTargetWord.StartsWith(DailyCurrentWord))
                    DailyCurrentWord = string.Empty;
            }
        }

        /// <summary>
        /// Drops a stock pack that SkinHelper no longer reports as locked, and replaces a missing
        /// or expired offer.
        /// </summary>
        public void ActualizeStock()
        {
            if (StockSkinPack != SkinPackType.Undefined && !SkinHelper.IsPackLocked(StockSkinPack))
                StockSkinPack = SkinPackType.Undefined;
            
            var gameConfig = GameConfigSingleton.Instance.GameConfig;
            var expireTime = StockDateTime + gameConfig.StockDuration;
            if (StockSkinPack == SkinPackType.Undefined || DateTime.UtcNow > expireTime)
            {
                // The new pick can itself be Undefined when no pack has enough locked skins. The
                // timestamp is still reset, and the next call tries again because the pack is
                // Undefined.
                StockSkinPack = getStockSkinPackType();
                StockDateTime = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Assigning each setting to itself reruns the setters, which for Music pushes the stored
        /// value to the music volume. The resource update event is then raised once more.
        /// </summary>
        public void ApplySettings()
        {
            Sound = Sound;
            Music = Music;

            GlobalEventManager.Instance.Raise(new Scenes.MainScene.UI.ResourceUpdateEvent());
        }

        public void Normolize()
        {
            // Both positions are normalized, and the selected dungeon is capped at the last
            // reached one so it never points past progress.
            LastDungeonPosition = PresetupLocations.Instance.NormalizePosition(LastDungeonPosition);
            SelectedDungeonPosition = PresetupLocations.Instance.NormalizePosition(SelectedDungeonPosition);
            if (SelectedDungeonPosition > LastDungeonPosition)
                SelectedDungeonPosition = LastDungeonPosition;
        }

        /// <summary>
        /// Picks the pack with the most skins not yet unlocked, keeping the first pack on ties, and
        /// returns it only when more than two of its skins are still locked. For example, packs
        /// with 3 and 5 locked skins give the second, while a best pack with 2 gives Undefined.
        /// </summary>
        private SkinPackType getStockSkinPackType()
        {
            var resultSkinPackType = SkinPackType.Undefined;
            var maxSkinCount = 0;
            var packDatas = SkinTypeHelper.PacksContent;
            foreach (var packType in packDatas.Keys)
            {
                var count = 0;
                foreach (var skinType in packDatas[packType])
                    if (!UnlockedSkins.Contains(skinType))
                        count++;
                if (count > maxSkinCount)
                {
                    resultSkinPackType = packType;
                    maxSkinCount = count;
                }
            }

            return maxSkinCount > 2 ? resultSkinPackType : SkinPackType.Undefined;
        }
    }
}

/*
 * Values are explicit and not contiguous: Undefined 0, Empty 1 through DailyWord 13, with
 * GatchaWithTeltetro set apart at 777.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public enum GameOverSubscreenType
    {
        Undefined = 0x0,
        Empty = 1,
        GatchaAvalible = 2,
        GatchaWithVideo = 3,
        GatchaWithRate = 4,
        GatchaWithFacebook = 5,
        GatchaWithTwitter = 6,

        GatchaWithTeltetro = 777,

        /// <summary>
        /// TrySkin is 7, directly after GatchaWithTwitter at 6.
        /// </summary>
        TrySkin = 7,

        BuyPack = 8,

        Roulette = 9,

        Shop = 10,

        FirstWeekAward = 11,

        BonusGame = 12,

            DailyWord = 13
    }
}

/*
 * Holds coins set aside for the player. Player.TakeStorageAward moves them into the balance, and
 * Append keeps the larger of two counts rather than adding them.
 */
using Newtonsoft.Json;

namespace Assets.Scripts.CommonImpl.Players.PlayerFieldsData
{
    public class AwardStorage
    {
        public AwardStorage() { }

        [JsonProperty("coins")]
        public int Coins
        {
            get;
            set;
        }

        public void Reset()
        {
            Coins = 0;
        }

        public void Append(AwardStorage awardStorage)
        {
            if (awardStorage.Coins > Coins)
                Coins = awardStorage.Coins;
        }
    }
}

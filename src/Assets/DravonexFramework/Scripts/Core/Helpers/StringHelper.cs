namespace Assets.DravonexFramework.Scripts.Core.Helpers
{
    public static class StringHelper
    {
        /// <summary>
        /// The price followed by its currency code, for example "0.99 USD".
        /// </summary>
        public static string GetPriceWithCurrency(string price, string currencyCode)
        {
            return string.Format("{0} {1}", price, currencyCode);
        }
    }
}

/*
 * Sends Firebase Analytics events. Level methods log level_name and mode, item methods log
 * item_name and item_category, and CurrencyFlow logs position, value and currency. Numbers become
 * strings in the invariant culture, so the logged text does not depend on the device locale.
 */
using System.Globalization;
using Firebase.Analytics;

namespace Sydelio.Common
{
    /// <summary>
    /// Analytics events of the game's levels, items and currencies.
    /// </summary>
    public static class Events
    {
        /// <summary>
        /// Values meant for the category argument of the item events.
        /// </summary>
        public static class Category
        {
            public const string Ship = "ship";
            public const string Support = "support";
        }

        /// <summary>
        /// Values meant for the currency argument of CurrencyFlow.
        /// </summary>
        public static class Currency
        {
            public const string Coin = "coin";
            public const string Gem = "gem";
        }

        public static void LevelStart(string levelName, string mode)
        {
            LogLevel("level_start", levelName, mode);
        }

        /// <summary>
        /// This overload takes mode first and the number second, so LevelStart("normal", 3) logs
        /// level_name "3" with mode "normal".
        /// </summary>
        public static void LevelStart(string mode, int level)
        {
            LevelStart(level.ToString(CultureInfo.InvariantCulture), mode);
        }

        public static void LevelReplay(string levelName, string mode)
        {
            LogLevel("level_replay", levelName, mode);
        }

        public static void LevelComplete(string levelName, string mode)
        {
            LogLevel("level_complete", levelName, mode);
        }

        public static void LevelGameOver(string levelName, string mode)
        {
            LogLevel("level_game_over", levelName, mode);
        }

        public static void UseItem(string itemName, string category)
        {
            LogItem("use_item", itemName, category);
        }

        public static void TryItem(string itemName, string category)
        {
            LogItem("try_item", itemName, category);
        }

        public static void BuyItem(string itemName, string category)
        {
            LogItem("buy_item", itemName, category);
        }

        public static void CurrencyFlow(string position, float amount, string currency)
        {
            // The amount is sent as text, so 1.5f is logged as "1.5" even where the local culture
            // writes "1,5".
            FirebaseAnalytics.LogEvent("currency_flow",
                new Parameter("position", position),
                new Parameter("value", amount.ToString(CultureInfo.InvariantCulture)),
                new Parameter("currency", currency));
        }

        private static void LogLevel(string name, string levelName, string mode)
        {
            FirebaseAnalytics.LogEvent(name, new Parameter("level_name", levelName), new Parameter("mode", mode));
        }

        private static void LogItem(string name, string itemName, string category)
        {
            FirebaseAnalytics.LogEvent(name, new Parameter("item_name", itemName), new Parameter("item_category", category));
        }
    }
}

/*
 * Shared game-wide values: screen aspect, time-of-day hour bounds, a numeric sentinel, mode and
 * currency strings, and rarity names by level.
 */
namespace Core
{
    using System.Collections.Generic;

    public class GameConstants
    {
        /// <summary>
        /// Equals 16 divided by 9, rounded to float.
        /// </summary>
        public const float AspectRatio = 1.7777777f;

        public const int MORNING_END_HOUR = 12;
        public const int DAY_END_HOUR = 18;
        /// <summary>
        /// Zero is midnight, so the evening span ends where the day wraps, and night runs until
        /// hour 6.
        /// </summary>
        public const int EVENING_END_HOUR = 0;
        public const int NIGHT_END_HOUR = 6;
        public const int NUMBER_BASE_VALUE = -1;

        private const string _hideMode = "hide";
        private const string _explMode = "expl";
        private const string _agroMode = "agro";
        private const string doubloons = "doubloons";
        private const string piastrs = "piastrs";

        public static string HIDE_MODE => _hideMode;
        public static string EXPL_MODE => _explMode;
        public static string AGRO_MODE => _agroMode;

        public static string DOUBLOONS => doubloons;
        public static string PIASTRS => piastrs;

        /// <summary>
        /// A static dictionary that is not read-only, keyed 0 to 5; looking up any other key with
        /// the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, string> Rarities = new Dictionary<int, string>()
        {
            { 0, "None" },
            { 1, "Common" },
            { 2, "Rare" },
            { 3, "Unique" },
            { 4, "Epic" },
            { 5, "Legendary" }
        };

    }
}

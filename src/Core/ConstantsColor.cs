/*
 * Stores colors as hexadecimal strings without a leading hash, grouped for marks, stat and
 * resource changes, text states, currencies and turn timers.
 */
namespace Core
{
    using UnityEngine;

    public class ConstantsColor
    {
        public const string ACTIVE_MARK_CODE = "FB3625";
        /// <summary>
        /// Has eight hex digits where the others have six, so a parser for these codes must accept
        /// both lengths.
        /// </summary>
        public const string INACTIVE_MARK_CODE = "B87D2E20";

        public const string STAT_INCREASE_CODE = "FFCC87";
        public const string STAT_DECREASE_CODE = "FFFFFF";
        public const string DEFAULT_CODE = "FFFFFF";
        public const string RESOURCE_INCREASE_CODE = "9EFF9A";
        public const string RESOURCE_DECREASE_CODE = "BF656A";

        public const string INACTIVE_TEXT_CODE = "6B697B";
        public const string ACTIVE_TEXT_CODE = "EBAB55";

        public const string PIASTR_TEXT_CODE = "EBAB55";
        public const string DOUBLOONS_TEXT_CODE = "CF7700";
        
        public const string TOTAL_RED = "BD0000";

        public const string TIMER_PLAYER_TURN = "5DB259";
        public const string TIMER_ENEMY_TURN = "B2595E";
        public const string TIMER_BASE = "B2B2B2";
    }
}

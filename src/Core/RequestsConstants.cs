/*
 * Lists string tags for main inputs, lowercase ship states, and uppercase events for arrival,
 * encounters, combat, fleeing, navigation, repair, stats, NFTs, bank and crew updates.
 */
namespace Core
{
    public class RequestsConstants
    {
        #region MAIN_INPUTS

        /// <summary>
        /// STATE is uppercase while the main-input tags below it are lowercase. C# string equality
        /// is case-sensitive by default, so values must match exactly.
        /// </summary>
        public const string STATE = "STATE";
        public const string PVP_ATTACK = "pvp_attack";
        public const string PVP_DEFEND = "pvp_defend";
        public const string PVE = "pve";

        #endregion

        /// <summary>
        /// These hold the same values as the state strings in ConstantsData, so the two sets
        /// compare equal.
        /// </summary>
        public const string EXPL = "expl";
        public const string RTRN = "rtrn";
        public const string DOCK = "dock";
        public const string BATL = "batl";

        public const string ARRIVE = "ARRIVE";

        public const string ENCOUNTER = "ENCOUNTER";

        public const string PVP_ASSAULT = "PVP_ASSAULT";
        public const string PVP_INCOMING = "PVP_INCOMING";

        public const string ATTACK = "ATTACK";
        /// <summary>
        /// VOLLEY_SHOT, FLEE, MODE, DEPART and REPAIR here hold the same text as the matching
        /// entries in ConstantCommands.
        /// </summary>
        public const string VOLLEY_SHOT = "VOLLEY_SHOT";
        public const string WIN = "WIN";
        public const string LOSE = "LOSE";

        public const string FLEE = "FLEE";
        public const string FLEE_FAIL = "FLEE_FAIL";
        public const string ROUT = "ROUT";
        public const string EVADE = "EVADE";
        public const string DAMAGE = "DAMAGE";
        public const string MISS = "MISS";

        public const string MODE = "MODE";
        public const string METEOR_RAIN = "METEOR_RAIN";
        public const string NAV = "NAV";

        public const string DEPART = "DEPART";
        public const string REPAIR = "REPAIR";
        /// <summary>
        /// This differs from ConstantCommands.REPAIR_FULL, whose text is REPAIR FULL with a space,
        /// so the two never compare equal.
        /// </summary>
        public const string FULL_REPAIR = "FULL_REPAIR";
        public const string USE = "USE";
        public const string INFO = "INFO";
        public const string STATS_UPDATE = "STATS_UPDATE";
        public const string ERROR = "ERROR";

        public const string NFT_UPDATE = "NFT_UPDATE";
        public const string NFT_SET = "NFT_SET";

        public const string GET_BANK_TRANSACTIONS = "GET_BANK_TRANSACTIONS";

        public const string BANK_CLAIM = "BANK_CLAIM";
        public const string BANK_GET_DOUBLOONS_PACKAGES = "BANK_GET_DOUBLOONS_PACKAGES";
        public const string CREATE_BANK_DEPOSIT = "CREATE_BANK_DEPOSIT";

        public const string FIRE_ATTACK = "FIRE_ATTACK";
        public const string FIRE_DAMAGE = "FIRE_DAMAGE";

        public const string CAPTAIN_UPDATE = "CAPTAIN_UPDATE";
        public const string AGENT_UPDATE = "AGENT_UPDATE";
        public const string CAPTAIN_NFT_UPDATE = "CAPTAIN_NFT_UPDATE";
    }
}

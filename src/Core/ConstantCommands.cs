/*
 * Holds the command strings for navigation, repair, battle, NFT, stash, bank and crew actions.
 * Several values contain spaces or differ from their constant's name, so the value, not the name,
 * is what a receiver sees.
 */
namespace Core
{
    public class ConstantCommands
    {
        public const string NOP = "NOP";
        public const string MODE = "MODE";
        public const string DEPART = "DEPART";
        public const string FLEE = "FLEE";
        public const string VOLLEY_SHOT = "VOLLEY_SHOT";
        public const string NAV_B = "NAV B";
        public const string NAV_F = "NAV F";
        public const string REPAIR = "REPAIR";
        public const string REPAIR_FULL = "REPAIR FULL";
        public const string YARR = "YARR";
        /// <summary>
        /// The value reads NFT SET SHIP; it pairs with STASH_PUT_NFT, which uses NFT SET STASH.
        /// </summary>
        public const string EQIUP_NFTS = "NFT SET SHIP";
        public const string SET_SKIN = "SET SKIN";
        public const string BUY_STASH_SLOT = "BUY STASH SLOT";
        public const string BUY_SHOP_AF = "BUY SHOP AF";
        public const string STASH_PUT_NFT = "NFT SET STASH";
        public const string STASH_AF = "STASH AF";
        public const string BANK_NFT = "BANK_NFT";
        public const string TUTORS = "TUTORS";
        public const string BANK_CLAIM = "BANK_CLAIM";
        public const string AGENT_HIRE = "AGENT HIRE";
        public const string AGENT_EQ = "AGENT EQ";
        public const string AGENT_UNEQ = "AGENT UNEQ";
        public const string AGENT_KICK = "AGENT KICK";
        private const string _buyTotalCrewSlot = "BUY CREW SLOT";
        public const string BUY_ACTIVE_CREW_SLOT = "BUY CREW ACTIVE_SLOT";
        public const string REROLL_CREW = "AGENT REROLL";
        /// <summary>
        /// Exposed as a property over a private constant, so callers read the value at run time
        /// rather than having it copied into their own compiled code as a const would be.
        /// </summary>
        public static string BUY_TOTAL_CREW_SLOT => _buyTotalCrewSlot;
    }
}

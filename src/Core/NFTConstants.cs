/*
 * Names the locations an NFT can be marked active in: ship, stash, bank, or none. Each is exposed
 * as a property over a private constant.
 */
namespace Core
{
    public class NFTConstants
    {
        private const string _activeNull="";
        private const string _activeShip="ship";
        private const string _activeStash="stash";
        private const string _activeBank="bank";

        public static string ACTIVE_NULL => _activeNull;
        public static string ACTIVE_SHIP => _activeShip;
        public static string ACTIVE_STASH => _activeStash;
        public static string ACTIVE_BANK => _activeBank;
    }
}

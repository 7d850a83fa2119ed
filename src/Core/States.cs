/*
 * Event codes with explicit numbers, grouped in bands that leave gaps between them: 0 to 4, the
 * twenties, the fifties, 100 to 112, and then the 200s, 300s and 400s.
 */
namespace Core
{
    public enum States
    {
        /// <summary>
        /// With explicit values, casting an integer to States picks a member by its number, so each
        /// value must stay fixed even if members are reordered.
        /// </summary>
        ERROR = 0,
        INFO = 1,
        DEFAULT = 2,
        MODE = 3,
        STATE = 4,
        DEPART = 20,
        ARRIVE = 21,
        REPAIR = 22,
        AUTOREPAIR = 23,
        NAV = 25,
        FULL_REPAIR = 26,
        SELL = 50,
        BUY = 51,
        TRADE = 52,
        GAIN_GOLD = 53,
        GAIN_RES = 54,
        LOSS_GOLD = 55,
        LOSS_RES = 56,
        OVERLOAD = 57,
        ENCOUNTER = 100,
        WIN = 101,
        LOSE = 102,
        FLEE = 103,
        ATTACK = 104,
        MISS = 105,
        EVADE = 106,
        DAMAGE = 108,
        USE = 109,
        VOLLEY_SHOT = 110,
        FLEE_FAIL = 111,
        ROUT = 112,
        WORMHOLE = 200,
        METEOR_RAIN = 201,
        PVP_ASSAULT = 300,
        PVP_INCOMING = 301,
        NFT_UPDATE = 400,
        STATS_UPDATE = 401,
        CAP_UPDATE = 402,
        AF_UPDATE = 403,
        STASH_UPDATE = 404,
        SHOP_UPDATE = 404,
        NFT_SET = 450
    }
}

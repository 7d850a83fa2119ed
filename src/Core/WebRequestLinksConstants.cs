/*
 * Holds the relative paths for statistics queries and for buying doubloons. It also holds the
 * test, dev and production roots for the web app and the WebSocket game connection.
 */
namespace Core
{
    public class WebRequestLinksConstants
    {
        #region Statistic

        /// <summary>
        /// Each path ends in id=, so the caller appends the id directly to form the query.
        /// </summary>
        public const string PVP_WINS = "stat/?view=pvp_wins&id=";
        public const string MAX_HOPS = "stat/?view=max_hops&id=";
        public const string TOTAL_HOPS = "stat/?view=total_hops&id=";
        public const string DEATH = "stat/?view=deaths&id=";
        public const string PVE_WINS = "stat/?view=pve_wins&id=";
        public const string MAX_TOKENS = "stat/?view=max_tokens&id=";

        /// <summary>
        /// Begins with a slash where the other statistic paths do not, which changes how it joins a
        /// base address.
        /// </summary>
        private const string _playerProfile = "/stat/?view=stats&id=";
        public static string PLAYER_PROFILE => _playerProfile;

        private const string _artefacts = "stat/?view=user_artifacts&id=";
        public static string ARTEFACTS => _artefacts;

        /// <summary>
        /// Lists all artifacts, so it takes no id.
        /// </summary>
        private const string _allArtefacts = "stat/?view=artifacts";
        public static string ALL_ARTEFACTS => _allArtefacts;

        public const string CAPITAN = "stat/?view=user_capitans&id=";

        #endregion

        #region App

        private const string _testApp = "https://testgame.voyage-host.example/";
        private const string _devApp = "https://dev.voyage-host.example/";
        private const string _prodApp = "https://game.voyage-host.example/";


        public static string PROD_REGISTRATION => _prodApp;
        #endregion

        #region Game

        /// <summary>
        /// The wss scheme marks a WebSocket over TLS.
        /// </summary>
        private const string _testWs = "wss://testgame.voyage-host.example/ws/";
        private const string _devWs = "wss://dev.voyage-host.example/ws/";
        private const string _prodWs = "wss://game.voyage-host.example/ws/";


        public static string PROD_WSGAME => _prodWs;
        #endregion
        public static string TEST_REGISTRATION => _testApp;

        public static string TEST_WSGAME => _testWs;
        public static string DEV_WSGAME => _devWs;
        public static string DEV_APP => _devApp;

        /// <summary>
        /// Relative, with no leading slash, like most of the statistic paths.
        /// </summary>
        private const string _buyDoubloons = "account/bank/buy";

        public static string BUY_DOUBLOONS => _buyDoubloons;
    }
}

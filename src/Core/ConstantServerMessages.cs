/*
 * Keeps the user-facing texts for start-up, connection and load failures, and the waiting message
 * shown while connecting.
 */
namespace Core
{
    public class ConstantServerMessages
    {
        public const string GAME_LOAD_PLOBLEM = "An error occurred when starting the game, please re-enter the game.";
        public const string GAME_CONNECTION_LOST = "Connection is lost, please re-enter the game.";
        public const string SERVER_CONNECT_PLOBLEM = "Connection failed, please re-enter the game.";
        public const string CONNECTING = "Connecting to server, please wait.";
        private const string _failStatsLoad = "Failed to load player stats.";
        private const string _failArtefactLoad = "Failed to load artefacts info.";

        /// <summary>
        /// These two load-failure texts are read through properties over private constants rather
        /// than as public constants.
        /// </summary>
        public static string FAIL_STATS_LOAD => _failStatsLoad;
        public static string FAIL_ARTEFACT_LOAD => _failArtefactLoad;
    }
}

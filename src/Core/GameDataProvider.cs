/*
 * Exposes one GameData object through the IProvideGameData getters. Each getter reads the field at
 * call time, so callers see current values rather than a snapshot taken at construction. The
 * constructor also makes this provider the handler for the info requests of ButtonVariableInfoView
 * and ConfirmView. When a request comes in, the requesting view receives the GameData and
 * refreshes itself.
 */
using Data;
using Models;
namespace Core {
    public class GameDataProvider : IProvideGameData {
        /// <summary>
        /// The one GameData instance behind every getter and every description request.
        /// </summary>
        private GameData _gameData;
        public GameDataProvider(GameData gameData) {
            _gameData = gameData;
            // The newest provider replaces the earlier one on the static events; all wrap the same
            // GameData, so each info request is handled once and old providers are not kept.
            ButtonVariableInfoView.OnRecieveInfo = SetUpDescription;
            ConfirmView.OnRecieveInfo = SetUpDescription;
        }
        public BackgroundVariants GetBackgroundVariant => _gameData.BackgroundVariant;
        public string GetPlayerMode => _gameData.Mode;
        public string GetGameZone => _gameData.Zone;
        public int GetResources => _gameData.Resources;
        public float GetFontSize => _gameData.FontSize;
        public int GetEnemyMaxHP => _gameData.EnemyMaxHP;
        public int GetEnemyHP => _gameData.EnemyHP;
        public int GetPreviousEnemyHP => _gameData.PreviousEnemyHP;

        public int GetEnemyMaxDef => _gameData.EnemyMaxDef;
        public int GetEnemyDef => _gameData.EnemyDef;
        public int GetPreviousEnemyDef => _gameData.PreviousEnemyDef;

        public int GetPlayerMaxHP => _gameData.PlayerMaxHP;
        public int GetPlayerHP => _gameData.PlayerHP;
        public int GetPreviousPlayerHP => _gameData.PreviousPlayerHP;
        public int GetPlayerMaxDef => _gameData.PlayerMaxDef;
        public int GetPlayerDef => _gameData.PlayerDef;
        public int GetPreviousPlayerDef => _gameData.PreviousPlayerDef;
        public string GetGameURL => _gameData.GameUrl;
        public string GetWSURL => _gameData.GameUrl;
        public int GetPlayerId => _gameData.PlayerId;
        public int GetPlayerPower => _gameData.PlayerPower;
        public RepairModel GetRepairCost => _gameData.RepairCost;
        public int GetPlayerMaxLevel => _gameData.PlayerMaxLevel;
        public int GetPlayerCurrentLevel => _gameData.PlayerCurrentLevel;
        public int GetFleeChance => _gameData.FleeChance;
        public int GetHop => _gameData.Hop;
        public int GetPiastrs => _gameData.Piastrs;
        public int GetTick => _gameData.Tick;
        public string GetVersion => _gameData.Version;
        public string GetPlayerName => _gameData.PlayerName;
        public int[] PlayerSkinIds => _gameData.PlayerSkinIds;
        public int GetPlayerMaxRes => _gameData.PlayerMaxRes;

        /// <summary>
        /// GameData is assigned before SetValue, so SetValue works from this provider's data.
        /// </summary>
        private void SetUpDescription(ISetButtonDescription setButtonDescription) {
            setButtonDescription.GameData = _gameData;
            setButtonDescription.SetValue();
        }
    }
}

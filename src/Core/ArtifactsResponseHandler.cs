using Data;
using Models;

namespace Core
{
    /// <summary>
    /// Fills the player's artifact views (battle inventory and profile inventory) from server
    /// responses.
    /// </summary>
    public class ArtifactsResponseHandler : IResponsesHandler
    {
        private readonly EntitiesInventoryView _inventoryView;
        private readonly PlayerProfileView _playerProfileView;
        private readonly StashView _stashView;
        private readonly IProvideRequestButtonRealisation _provideRequestButtonRealisation;
        private readonly IProvideGameData _provideGameData;
        private readonly ArtifactsInfoStorage _artifactsInfoStorage;
        private readonly ArtifactsPanelSetUpper _setUpper = new ArtifactsPanelSetUpper();
        private ArtifactsModel _playerArtifacts;
        /// <summary>
        /// Slots on one page of the inventory page prefab.
        /// </summary>
        private const int PAGE_ARTIFACTS_AMOUNT = 9;

        public ArtifactsResponseHandler(EntitiesInventoryView inventoryView, PlayerProfileView playerProfileView,
            StashView stashView, IProvideRequestButtonRealisation provideRequestButtonRealisation,
            IProvideGameData provideGameData, ArtifactsInfoStorage artifactsInfoStorage)
        {
            _inventoryView = inventoryView;
            _playerProfileView = playerProfileView;
            _stashView = stashView;
            _provideRequestButtonRealisation = provideRequestButtonRealisation;
            _provideGameData = provideGameData;
            _artifactsInfoStorage = artifactsInfoStorage;
        }

        /// <summary>
        /// The last af is kept, so a zone change alone refills both views for the new zone.
        /// </summary>
        public void SolveResponses(RequestModel requestModel)
        {
            if (requestModel?.responses == null)
                return;

            bool update = false;
            for (int i = 0; i < requestModel.responses.Length; i++)
            {
                if (requestModel.responses[i].af != null)
                {
                    _playerArtifacts = requestModel.responses[i].af;
                    update = true;
                }
                update |= requestModel.responses[i].zone != null;
            }

            if (update && _playerArtifacts != null)
            {
                // Only the battle inventory gets buttons; the profile tab just shows the artifacts.
                SetUpInventory(_inventoryView.PlayerInventoryView, true);
                SetUpInventory(_playerProfileView.InventoryPanel, false);
            }
        }

        private void SetUpInventory(InventoryView inventoryView, bool isButton)
        {
            ArtifactModel[] artifacts = _setUpper.GetAllArtifacts(_playerArtifacts.artifacts);
            _setUpper.SetUpArtifactsPanel(artifacts.Length, inventoryView, _playerArtifacts.af_slots, PAGE_ARTIFACTS_AMOUNT);
            _setUpper.SetUpPages(artifacts, inventoryView, PAGE_ARTIFACTS_AMOUNT, _artifactsInfoStorage,
                _provideRequestButtonRealisation, isButton, _provideGameData.GetGameZone);
        }
    }
}

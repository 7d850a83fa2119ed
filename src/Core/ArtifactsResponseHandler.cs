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

        public void SolveResponses(RequestModel requestModel)
        {
        }
    }
}

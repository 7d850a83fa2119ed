using Data;
using Models;

namespace Core
{
    /// <summary>
    /// Drives the crew tab of the profile and the hire panel from server responses.
    /// </summary>
    public class CrewResponsesHandler : IResponsesHandler
    {
        private readonly ICoroutineRunner _coroutineRunner;
        private readonly IProvideGameData _provideGameData;
        private readonly IAssetProvider _assetProvider;
        private readonly IResourcesStorageProvider _resourcesStorageProvider;

        public CrewResponsesHandler(ICoroutineRunner coroutineRunner, IProvideGameData provideGameData,
            IAssetProvider assetProvider, IResourcesStorageProvider resourcesStorageProvider)
        {
            _coroutineRunner = coroutineRunner;
            _provideGameData = provideGameData;
            _assetProvider = assetProvider;
            _resourcesStorageProvider = resourcesStorageProvider;
        }

        public void SolveResponses(RequestModel requestModel)
        {
        }
    }
}

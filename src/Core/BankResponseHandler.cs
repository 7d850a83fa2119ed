using System;
using Models;

namespace Core
{
    /// <summary>
    /// Applies bank responses (deposit terms, deposits, rewards) to the bank panel.
    /// </summary>
    public class BankResponseHandler : IResponsesHandler
    {
        private readonly BankPanelView _bankPanelView;
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private readonly IProvideGameData _provideGameData;
        private readonly ICoroutineRunner _coroutineRunner;
        private readonly Action<NFTCardModel[]> _onNFTImageDownload;

        public BankResponseHandler(BankPanelView bankPanelView, IResourcesStorageProvider resourcesStorageProvider,
            IProvideGameData provideGameData, ICoroutineRunner coroutineRunner, Action<NFTCardModel[]> onNFTImageDownload)
        {
            _bankPanelView = bankPanelView;
            _resourcesStorageProvider = resourcesStorageProvider;
            _provideGameData = provideGameData;
            _coroutineRunner = coroutineRunner;
            _onNFTImageDownload = onNFTImageDownload;
        }

        public void SolveResponses(RequestModel requestModel)
        {
        }
    }
}

using Models;

namespace Core
{
    /// <summary>
    /// Fills the doubloon purchase cards from the server's packages.
    /// </summary>
    public class DoubloonsResponseHandler : IResponsesHandler
    {
        private readonly BuyDoubloonssView _buyDoubloonsView;
        private readonly IProvideGameData _provideGameData;

        public DoubloonsResponseHandler(BuyDoubloonssView buyDoubloonsView, IProvideGameData provideGameData)
        {
            _buyDoubloonsView = buyDoubloonsView;
            _provideGameData = provideGameData;
        }

        public void SolveResponses(RequestModel requestModel)
        {
        }
    }
}

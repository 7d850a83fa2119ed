/*
 * Fills the doubloon cards from each response that carries packages: card i shows package i. Cards
 * beyond the package count are hidden, and packages beyond the card count are not shown. Buying
 * opens the site's page instead of sending a game command.
 */
using Models;
using UnityEngine;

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

        /// <summary>
        /// Card i shows package i; a card's Buy opens the site's buy page, where the payment is made.
        /// </summary>
        public void SolveResponses(RequestModel requestModel)
        {
            if (requestModel?.responses == null)
                return;

            foreach (ResponseModel response in requestModel.responses)
            {
                if (response.doubloons_packages == null)
                    continue;

                DoubloonsCardView[] cards = _buyDoubloonsView.DoubloonsCardViews;
                // Stops at the shorter of the two arrays.
                for (int i = 0; i < cards.Length && i < response.doubloons_packages.Length; i++)
                {
                    DoubloonsModel package = response.doubloons_packages[i];
                    cards[i].gameObject.SetActive(true);
                    cards[i].DoublounsText.text = package.base_amount.ToString();
                    cards[i].BonusValueText.text = "+" + package.bonus_amount;
                    cards[i].BuyButton.Text.text = package.price.ToString();
                    // Assignment, not +=, so refilling the cards never stacks handlers.
                    cards[i].BuyButton.OnButtonPressed = () =>
                        Application.OpenURL(_provideGameData.GetGameURL + WebRequestLinksConstants.BUY_DOUBLOONS);
                }
                // For example, 3 packages and 5 cards hide cards 3 and 4. With more packages than
                // cards, this loop does not run.
                for (int i = response.doubloons_packages.Length; i < cards.Length; i++)
                    cards[i].gameObject.SetActive(false);
            }
        }
    }
}

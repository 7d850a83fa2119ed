/*
 * Builds the shop panel from the shop's artifact list and the player's bag, then hands button
 * wiring to a ShopButtonsSetupper. SetUp lays out the pages, the slot-usage text and the page
 * contents. SetUpButtons wires buying and should follow SetUp, since it reads prices from labels
 * the pages fill. SetUpButtonDependencies wires the close button.
 */
using Data;
using Models;

namespace Core.Controllers
{
    public class ShopController
    {
        public ShopController(ShopPanelView shopPanelView, ArtifactModel[] shopArtifacts, ArtifactsModel playerArtifacts, ArtifactsInfoStorage artefactsInfoStorage, IProvideGameData provideGameData, IResourcesStorageProvider resourcesStorageProvider)
        {
            _shopArtifactsPanelView = shopPanelView.ShopArtifactInventory;
            _shopPanelView = shopPanelView;
            _shopArtifacts = shopArtifacts;
            _playerArtifacts = playerArtifacts;
            _artefactsInfoStorage = artefactsInfoStorage;
            _provideGameData = provideGameData;
            _shopButtonsSetupper = new ShopButtonsSetupper(_provideGameData, resourcesStorageProvider);
        }

        public void SetUp()
        {
            _setUpper.SetUpArtifactsPanel(_shopArtifacts.Length, _shopArtifactsPanelView, PAGE_ARTIFACTS_AMOUNT);
            // Used slots count blocked items as well as free ones.
            _setUpper.SetUpAmountText(_shopArtifactsPanelView, _playerArtifacts.af_slots, _playerArtifacts.artifacts.free.Count + _playerArtifacts.artifacts.block.Count);
            _setUpper.SetUpPages(_shopArtifacts, _shopArtifactsPanelView, _artefactsInfoStorage);
        }

        public void SetUpButtons()
        {
            _shopButtonsSetupper.Setup(_shopArtifactsPanelView, _playerArtifacts);
        }

        public void SetUpButtonDependencies()
        {
            _shopPanelView.PanelCloseButton.OnButtonPressed = null;
            // Closing hides the panel, the info panel and the bank link panel, so none of them is
            // still open when the shop reopens.
            _shopPanelView.PanelCloseButton.OnButtonPressed += () =>
            {
                _shopPanelView.gameObject.SetActive(false);
                _shopPanelView.ShopArtifactInventory.ShopArtifactInfoView.gameObject.SetActive(false);
                _shopButtonsSetupper.CloseLinkPanels();
            };
        }

        private ShopArtifactInventoryView _shopArtifactsPanelView;
        private readonly ShopPanelView _shopPanelView;
        private readonly ArtifactModel[] _shopArtifacts;
        private readonly ArtifactsModel _playerArtifacts;
        private readonly ArtifactsInfoStorage _artefactsInfoStorage;
        private readonly IProvideGameData _provideGameData;
        /// <summary>
        /// Number of artifacts shown on each shop page.
        /// </summary>
        private const int PAGE_ARTIFACTS_AMOUNT = 12;
        private ShopButtonsSetupper _shopButtonsSetupper;
        private readonly ShopPanelSetUpper _setUpper = new ShopPanelSetUpper();
    }
}

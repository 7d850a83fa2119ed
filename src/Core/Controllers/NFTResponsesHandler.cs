/*
 * Handles server responses about NFT cards. It keeps the player's card list, rebuilds the
 * profile's paged NFT panel, totals the equipped cards' stats into the profile and enables or
 * blocks equipping by zone. SolveResponses walks each request's responses in order. The first
 * STATE response creates the tip changer and profile wiring, and only after it do tips and
 * interaction switching run. NFT_UPDATE replaces the cards and starts image loads, and nft_set and
 * stash fields patch the stored cards' on states before the panel is rebuilt. _equippedNFTIds is
 * recomputed in SetEquippedText and handed to the panel controller's TryEquipNFT.
 */
using System.Collections.Generic;
using UnityEngine;
using Models;
using Data;
using UnityEngine.EventSystems;

namespace Core.Controllers
{
    public class NFTResponsesHandler : IResponsesHandler
    {
        /// <summary>
        /// Cards per panel page; used for the page count and for placing images.
        /// </summary>
        private const int PAGE_NFT_AMOUNT = 9;

        private IResourcesStorageProvider _resourcesStorageProvider;

        /// <summary>
        /// Holds the latest card list. The nft_set, stash and equipped-id paths all index its
        /// cards, so they rely on an earlier NFT_UPDATE having filled it.
        /// </summary>
        private NFTCardsModel _nFTCardsModel = new NFTCardsModel();
        private NFTCardsModel _nFTCaptainModel = new NFTCardsModel();
        private ISpriteResource _nFTSpritesResources;

        private PlayerProfileView _playerProfileView;
        private CaptainPanelView _playerProfileCapitan;
        private ProfileController _profileController;
        private IChangeProfile _changeProfile;
        private ColorConvertor _colorConvertor = new ColorConvertor();

        private NFTSetTipChanger _setTipChanger;
        private NFTPanelSetUpper _nftProfilePanelSetUpper;
        private NFTPanelController _nFTPanelController = new NFTPanelController();

        /// <summary>
        /// Set by the first STATE response; tips and zone-based interaction switching wait for it.
        /// </summary>
        private bool _canChangeNFT;

        private int _nftAmount = -1;
        public bool _setuped;
        /// <summary>
        /// Space-separated ids of the cards whose on equals ACTIVE_SHIP, rebuilt by
        /// SetEquippedText.
        /// </summary>
        private string _equippedNFTIds = "";

        private string _imageLink = "";
        /// <summary>
        /// The last non-null zone seen; it carries over between responses and requests.
        /// </summary>
        private string _zone = "";
        private System.Action<NFTCardModel[]> _onImageDownload;
        private WebSpritesLoader _webSpritesLoader;

        public NFTResponsesHandler(IResourcesStorageProvider resourcesStorageProvider, ProfileController profileController, System.Action<NFTCardModel[]> onImageDownload, CoroutineManager coroutineManager)
        {
            _nFTSpritesResources = resourcesStorageProvider.GetResourcesStorage.SpritesResource.NFTSprites;
            _resourcesStorageProvider = resourcesStorageProvider;
            _playerProfileView = new AssetProvider().GetAssetPrefab<UIWindowPanelVariants>(UIWindowPanelVariants.PLAYER_PROFILE, _resourcesStorageProvider).GetComponent<PlayerProfileView>();
            _playerProfileCapitan = _playerProfileView.CapitanPanelView;
            _changeProfile = new PlayerProfileStatsChanger(_playerProfileView.StatsPanel, null);
            _profileController = profileController;
            _nFTPanelController = new NFTPanelController();
            _onImageDownload = onImageDownload;
            _webSpritesLoader = new WebSpritesLoader(coroutineManager);
            // Card images reported through this event are placed by SetImages, on the panel or on
            // the captain view.
            JSCommandSender.onNFTImagedDownloaded += SetImages;

        }

        public async void SolveResponses(RequestModel requestModel)
        {
            if (requestModel != null && requestModel.responses != null)
            {
                for (int i = 0; i < requestModel.responses.Length; i++)
                {
                    ResponseModel response = requestModel.responses[i];

                    if (response.zone != null)
                    {
                        _zone = response.zone;
                    }

                    // Only the first STATE response runs setup; later ones fall through to the
                    // other checks.
                    if (requestModel.responses[i].type == "STATE" && !_setuped)
                    {
                        _profileController.SetUpSkinDependincies();
                        SetUpDependencies(requestModel);
                        _canChangeNFT = true;
                        _setuped = true;
                    }
                    else if (response.type == "NFT_UPDATE")
                    {
                        // Each NFT_UPDATE replaces the stored card list and the controller's sets.
                        _nFTCardsModel.cards = response.nft.cards;
                        _nFTPanelController.ClearCards();

                        _imageLink = response.nft.img_path;
                        int equippedNFTAmount = 0;

                        for (int j = 0; j < _nFTCardsModel.cards.Length; j++)
                        {
                            equippedNFTAmount += _nFTCardsModel.cards[j].on == NFTConstants.ACTIVE_SHIP ? 1 : 0;
                        }

                        _resourcesStorageProvider.GetResourcesStorage.NFTLevels = response.nft.levels;
                        // SetEquippedText also rebuilds _equippedNFTIds from the new cards, so it
                        // must run before TryEquipNFT reads them.
                        SetEquippedText(equippedNFTAmount);
                        _nFTPanelController.TryEquipNFT(_equippedNFTIds);
                        // The callback TryShowNewNFT runs reads _setTipChanger, which exists only
                        // after the first STATE response.
                        TryShowNewNFT(_zone, response.nft.cards);
                        ChangeNftStatsView(response.nft.cards);
                        // Each downloaded image raises _onImageDownload, which sets the card images.
                        foreach (NFTCardModel card in response.nft.cards)
                            _webSpritesLoader.LoadSpritesToResources(_nFTSpritesResources, card.id.ToString(), card.img,
                                _resourcesStorageProvider.GetResourcesStorage.GameData.GameUrl, _onImageDownload, response.nft.cards);
                    }

                    if (requestModel.responses[i].nft_set != null)
                    {
                        // Entries apply by position: nft_set entry j updates stored card j, so its
                        // order must match the stored list and its length must not exceed it.
                        for (int j = 0; j < requestModel.responses[i].nft_set.Length; j++)
                        {
                            _nFTCardsModel.cards[j].on = requestModel.responses[i].nft_set[j].on;
                        }
                        TryShowNewNFT(_zone, _nFTCardsModel.cards);
                    }

                    if (requestModel.responses[i].stash != null)
                    {
                        for (int j = 0; j < _nFTCardsModel.cards.Length; j++)
                        {
                            // Matches the stash's nft_id against the card id as a string and marks
                            // the match ACTIVE_STASH.
                            if (_nFTCardsModel.cards[j].id.ToString() == requestModel.responses[i].stash.nft_id)
                            {
                                _nFTCardsModel.cards[j].on = NFTConstants.ACTIVE_STASH;
                            }
                        }
                        TryShowNewNFT(_zone, _nFTCardsModel.cards);
                    }

                    if (response.type == "NFT_SET")
                    {
                        ChangeNftStatsView(response.nft_set);
                        _nFTPanelController.TryEquipNFT(_equippedNFTIds);
                    }

                    if (_zone != "" && _canChangeNFT && _nFTCardsModel.cards != null)
                    {
                        _setTipChanger.TryShowTip(_zone, _nFTCardsModel.cards);
                        TrySwitchEquipInteraction(_zone);
                    }
                }
            }
        }

        /// <summary>
        /// Sums stats from the stored cards, but takes each card's equipped state from the passed
        /// array at the same index; stored cards past the array's end are skipped. Power comes from
        /// PowerCalculator over the summed stats, cast to int.
        /// </summary>
        private void ChangeNftStatsView(NFTCardModel[] nFTCardsModel)
        {
            NFTCardsModel nFTCardsModelEquiped = _nFTCardsModel;
            int hp = 0;
            int def = 0;
            int power = 0;
            int spd = 0;
            int man = 0;
            int atk = 0;
            int acc = 0;
            for (int i = 0; i < nFTCardsModelEquiped.cards.Length; i++)
            {
                if (nFTCardsModel.Length > i && nFTCardsModel[i].on == NFTConstants.ACTIVE_SHIP)
                {
                    hp += nFTCardsModelEquiped.cards[i].stats.hp;
                    def += nFTCardsModelEquiped.cards[i].stats.def;
                    spd += nFTCardsModelEquiped.cards[i].stats.spd;
                    man += nFTCardsModelEquiped.cards[i].stats.man;
                    atk += nFTCardsModelEquiped.cards[i].stats.atk;
                    acc += nFTCardsModelEquiped.cards[i].stats.acc;
                }
            }
            power += (int)PowerCalculator.GetPower(hp, def, atk, acc, man, spd);
            _changeProfile.ChangeNFTStats(hp, def, power, spd, man, atk, acc);
        }

        /// <summary>
        /// Rebuilds the card pages, then wires the tip and the equip-best buttons once the view is ready.
        /// </summary>
        private void TryShowNewNFT(string zone, NFTCardModel[] cardModels)
        {
            SetUpNFTView(cardModels, onSetUpEndAction: () =>
            {
                _setTipChanger.TryShowTip(zone, cardModels);
                // The same action is bound to the tip's equip button and the panel's EquipBestNFT
                // button. It counts the cards EquipBestNFT returns as ACTIVE_SHIP and refreshes
                // the equipped text and ids.
                System.Action equipBestNFT = () =>
                {
                    NFTCardsModel nFTCard = new NFTCardsModel();
                    nFTCard.cards = _nFTPanelController.EquipBestNFT(cardModels);
                    int equippedNFT = 0;

                    for (int j = 0; j < nFTCard.cards.Length; j++)
                    {
                        equippedNFT += nFTCard.cards[j].on == NFTConstants.ACTIVE_SHIP ? 1 : 0;
                    }

                    SetEquippedText(equippedNFT);

                    _nFTPanelController.TryEquipNFT(_equippedNFTIds);
                };
                _setTipChanger.SetEquipButtonAction(equipBestNFT);
                _playerProfileView.NFTPanelView.EquipBestNFT.OnButtonPressed = equipBestNFT;
                _nFTPanelController.SetUp();
            });
            _nftAmount = cardModels.Length;
        }

        private void SetUpDependencies(RequestModel requestModel)
        {
            // The tip changer is built with the first response's date_upd.
            _setTipChanger = new NFTSetTipChanger(new AssetProvider().GetAssetPrefab<UIPanelVariants>(UIPanelVariants.NFT_TIP, _resourcesStorageProvider).GetComponent<NFTTipView>(), requestModel.responses[0].date_upd);
            _playerProfileView = new AssetProvider().GetAssetPrefab<UIWindowPanelVariants>(UIWindowPanelVariants.PLAYER_PROFILE, _resourcesStorageProvider).GetComponent<PlayerProfileView>();
            new PanelButtonsSetUpper(_playerProfileView.PanelButtons.Toggles).SetUpPanelButtons(OnPanelActivate());
            // Runs once, since SetUpDependencies is only reached through the first STATE response.
            // Closing the profile re-sends the equipped ids and hides the stats panel.
            _playerProfileView.CloseButtonView.OnButtonPressed += () =>
            {
                _nFTPanelController.TryEquipNFT(_equippedNFTIds);
                _playerProfileView.NFTPanelView.NFTStatsPanel.gameObject.SetActive(false);
            };
            _nFTPanelController.OnEquipedAmountChange += SetEquippedText;
        }

        private System.Action<int, bool> OnPanelActivate()
        {
            // Runs once, when the callback is built, not on each toggle. Activating a panel
            // re-sends the equipped ids.
            _playerProfileView.NFTPanelView.NFTStatsPanel.gameObject.SetActive(false);
            return (int button, bool activate) =>
            {
                _playerProfileView.Panels[button].SetActive(activate);
                if (activate)
                    _nFTPanelController.TryEquipNFT(_equippedNFTIds);
            };
        }

        private void TrySwitchEquipInteraction(string zone)
        {
            // Equipping is allowed only in the "dock" zone or when no zone is known; anywhere else
            // the buttons are disabled and the block text is shown.
            if (zone == "dock" || zone == "")
            {
                SwichNFTInteract(true);
            }
            else
                SwichNFTInteract(false);
        }

        private void SwichNFTInteract(bool active)
        {
            for (int j = 0; j < _playerProfileView.NFTPanelView.NFTPageViews.Count; j++)
            {
                NFTCardView[] nFTCardViews = _playerProfileView.NFTPanelView.NFTPageViews[j].NFTCardViews;
                for (int i = 0; i < nFTCardViews.Length; i++)
                {
                    nFTCardViews[i].EquipButton.SwitchInteraction(active);
                    nFTCardViews[i].EquipButton.Text.color = active ? _colorConvertor.GetColorFromString("FFCC87") : _colorConvertor.GetColorFromString("6B697B");
                }
            }

            _playerProfileView.NFTPanelView.NFTStatsPanel.EquipButton.SwitchInteraction(active);
            _playerProfileView.NFTPanelView.EquipBestNFT.SwitchInteraction(active);
            _playerProfileView.NFTPanelView.BlockNFTTextObject.SetActive(!active);
        }

        private void SetEquippedText(int equippedNft)
        {
            _equippedNFTIds = GetEquippedNFTId();

            for (int j = 0; j < _playerProfileView.NFTPanelView.NftEquipedText.Length; j++)
            {
                // Writes the count as "N | 10" on every equipped-count text.
                _playerProfileView.NFTPanelView.NftEquipedText[j].text = equippedNft + " | 10";
            }

        }

        /// <summary>
        /// Example: with cards 4 and 7 marked ACTIVE_SHIP the result is "4 7 ".
        /// </summary>
        private string GetEquippedNFTId()
        {
            string result = "";
            for (int i = 0; i < _nFTCardsModel.cards.Length; i++)
            {
                result += _nFTCardsModel.cards[i].on == NFTConstants.ACTIVE_SHIP ? _nFTCardsModel.cards[i].id + " " : "";
            }
            return result;
        }

        public async void SetUpNFTView(NFTCardModel[] allCards, System.Action onSetUpEndAction = null)
        {
            NFTPanelView nFTPanelView = _playerProfileView.NFTPanelView;
            _nftProfilePanelSetUpper = new NFTPanelSetUpper(nFTPanelView, _nFTSpritesResources);
            // Rounds the page count up. Example: 9 cards give 1 page and 10 give 2; 0 cards give
            // 0, which the next line raises to 1.
            int nFTPage = (allCards.Length / (float)PAGE_NFT_AMOUNT) == (allCards.Length / PAGE_NFT_AMOUNT) ? (allCards.Length / PAGE_NFT_AMOUNT) : (allCards.Length / PAGE_NFT_AMOUNT) + 1;
            nFTPage = nFTPage == 0 ? 1 : nFTPage;

            SetupNFTPanel(_nftProfilePanelSetUpper, allCards, nFTPanelView, nFTPage, NFTConstants.ACTIVE_SHIP);
            nFTPanelView.LoadingNFTTextObject.SetActive(false);
            onSetUpEndAction?.Invoke();
        }

        private void SetImages(NFTCardModel[] cards)
        {
            // A first card with lv -1 is taken as the captain's card and goes to the captain view.
            // The array must not be empty.
            if (cards[0].lv != -1)
                _nftProfilePanelSetUpper.SetNFTImages(PAGE_NFT_AMOUNT, cards);
            else
                _nftProfilePanelSetUpper.SetCaptainNFTImage(_playerProfileCapitan, cards);
        }

        private NFTCardModel[] RemoveUsedNFT(NFTCardModel[] card)
        {
            List<NFTCardModel> newList = new List<NFTCardModel>();
            for (int i = 0; i < card.Length; i++)
            {
                newList.Add(card[i]);
            }

            return newList.ToArray();
        }

        /// <summary>
        /// Creates the pages, fills them with cards, shows page text from page 0 of pagesAmount,
        /// then wires the right and left swipe buttons.
        /// </summary>
        private void SetupNFTPanel(NFTPanelSetUpper nftPanelSetUpper, NFTCardModel[] cardModels, NFTPanelView nFTPanelView, int pagesAmount, string nftPlace)
        {
            nftPanelSetUpper.CreatePages(pagesAmount);
            nftPanelSetUpper.SetUpPages(PAGE_NFT_AMOUNT, cardModels, _nFTPanelController, nftPlace, null);
            nftPanelSetUpper.SetUpTexts(0, pagesAmount);
            nftPanelSetUpper.SetSwipeButton(nFTPanelView.SwipeRightButton, pagesAmount, true);
            nftPanelSetUpper.SetSwipeButton(nFTPanelView.SwipeLeftButton, pagesAmount, false);
        }

    }
}

/*
 * Reads server responses for the captain's stash and updates the stash view, its artifact
 * controller and a paged panel of NFT cards. SolveResponses walks every response, updating the
 * balance and title texts and collecting card states, player artifacts and stash contents into
 * fields. Afterwards it runs the artifact setup and rebuilds the card panel only when the matching
 * flags were set. Images downloaded later through JSCommandSender.onNFTImagedDownloaded go to
 * SetNFTImages.
 */
using System;
using System.Collections.Generic;
using Core;
using Core.Controllers;
using Data;
using Models;
using TMPro;
using UnityEngine;

public class StashResponseHandler : IResponsesHandler
{
    private readonly StashView _stashView;
    private readonly ArtifactsInfoStorage _artefactsInfoStorage;
    private readonly IProvideGameData _provideGameData;
    private readonly IResourcesStorageProvider _resourcesStorageProvider;
    private readonly ISpriteResource _nFTSpritesResources;
  
    private StashArtifactsModel _stashArtifacts = new StashArtifactsModel();
    private ArtifactsModel _playerArtifacts = new ArtifactsModel();
    private NFTCardsModel _nFTCardsModel = new NFTCardsModel();
    /// <summary>
    /// Created once in the constructor, with the same _nFTCardsModel instance that this handler
    /// later fills.
    /// </summary>
    private Core.Controllers.StashController _stashController;

    private Core.NFTPanelSetUpper nftStashPanelSetUpper;
    private const int PAGE_NFT_AMOUNT = 9;
    /// <summary>
    /// Makes the stash button wiring happen only on the first artifact update.
    /// </summary>
    private bool _setupped=false;
    /// <summary>
    /// Card count seen by the last SetUpNFTView call; -1 until the first call.
    /// </summary>
    private int _previousNFTAmount = -1;

    public StashResponseHandler(StashView stashView, ArtifactsInfoStorage artefactsInfoStorage,
        IResourcesStorageProvider resourcesStorageProvider , IProvideGameData provideGameData)
    {
        _nFTSpritesResources = resourcesStorageProvider.GetResourcesStorage.SpritesResource.NFTSprites;
        _stashView = stashView;
        _artefactsInfoStorage = artefactsInfoStorage;
        _resourcesStorageProvider = resourcesStorageProvider;
        _provideGameData = provideGameData;

        _stashController = new Core.Controllers.StashController(_stashView, _artefactsInfoStorage,
            _provideGameData,_nFTCardsModel,resourcesStorageProvider);

        // SetNFTImages uses nftStashPanelSetUpper, which is created by SetUpNFTView.
        JSCommandSender.onNFTImagedDownloaded += (m) => SetNFTImages(m);
    }

    public async void SolveResponses(RequestModel requestModel)
    {
        if (requestModel == null)
            return;

        if (requestModel.responses == null)
            return;

        bool updateArtefacts = false;
        bool NFTUpdate = false;

        int cycles = requestModel.responses.Length;

        for (int i = 0; i < cycles; i++)
        {
            if (requestModel.responses[i].player != null)
            {
                PlayerStatsModel player = requestModel.responses[i].player;

                if (player.gold != -1)
                {
                    _stashView.BalanceText.text = $"Balance: <color=#EBAB55>{player.gold}</color>";
                }
            }

            if (requestModel.responses[i].zone == "dock")
            {
                _stashView.TitleText.text = $"Сaptain's stash in " + requestModel.responses[i].title;
            }

            // Replaces the whole card array and stores the level table in shared resources, where
            // SetupNFTPanel later reads it.
            if (requestModel.responses[i].type == "NFT_UPDATE")
            {
                _nFTCardsModel.cards = requestModel.responses[i].nft.cards;
                _resourcesStorageProvider.GetResourcesStorage.NFTLevels = requestModel.responses[i].nft.levels; 
                NFTUpdate = true;
            }
            if (requestModel.responses[i].nft_set != null)
            {
                // States are copied by position, so nft_set entry j updates cards[j]. The card
                // array must already be filled and be at least as long as nft_set.
                for (int j = 0; j < requestModel.responses[i].nft_set.Length; j++)
                {
                    _nFTCardsModel.cards[j].on =
                        requestModel.responses[i].nft_set[j].on;
                }
                NFTUpdate = true;
            }
            if (requestModel.responses[i].af != null)
            {
                _playerArtifacts = requestModel.responses[i].af;
                updateArtefacts = true;
            }
            // Sets the stash card sprite and marks as ACTIVE_STASH the card whose id, as text,
            // equals nft_id. This needs the card array to be filled already.
            if (requestModel.responses[i].stash != null)
            {
                _stashArtifacts = requestModel.responses[i].stash;
                _stashView.NftImage.sprite = _nFTSpritesResources.GetSprites(_stashArtifacts.nft_id);

                for (int j =0;j<_nFTCardsModel.cards.Length;j++)
                {
                    if (_nFTCardsModel.cards[j].id.ToString() == requestModel.responses[i].stash.nft_id)
                    {
                        _nFTCardsModel.cards[j].on = NFTConstants.ACTIVE_STASH;
                    }
                }

                updateArtefacts = true;
                NFTUpdate = true;
            }
        }

        // Runs once per call, after all responses are read, so it uses the last player and stash
        // data.
        if (updateArtefacts)
        {
            _stashController.SetUp(_playerArtifacts, _stashArtifacts);
            _stashController.SetUpSlotBuyText(_stashArtifacts.slot_price);
            _stashController.SetUpSlotBuyButton(_stashArtifacts.slot_price);

            if (!_setupped) //Костыль для работы кнопок в хранилище
            {
                _stashController.SetUpButtonDependencies(_resourcesStorageProvider.GetResourcesStorage
                    .AssetsResourceses[typeof(DockGameplayButtonsVariants)].Assets[ConstantsData.STASH_BUTTON]
                    .GetComponent<ButtonView>());
                _setupped = true;
            }
        }
        if (NFTUpdate)
        {
            SetUpNFTView(_nFTCardsModel.cards);
        }

        // Runs on every call, even with no relevant response, using the last known slot price.
        _stashController.SetUpBubuttonTextColor(_stashArtifacts.slot_price);
    }

    public async void SetUpNFTView(NFTCardModel[] cards,Action onSetUpEndAction = null)
    {
        var view = _stashView.NFTStashPanel;

        nftStashPanelSetUpper = new NFTPanelSetUpper(view, _nFTSpritesResources);

        NFTCardModel [] removedUsedNFT  = RemoveUsedNFT(cards);
        // Ceiling division that finds a remainder by comparing the float and integer quotients.
        // For 10 cards, 1.11 differs from 1, giving 2 pages; for 18 cards the quotients match,
        // giving 2 pages.
        int pagesAmount = ((float)removedUsedNFT.Length / PAGE_NFT_AMOUNT) - (removedUsedNFT.Length / PAGE_NFT_AMOUNT) ==
                              0
            ? removedUsedNFT.Length / PAGE_NFT_AMOUNT
            : removedUsedNFT.Length / PAGE_NFT_AMOUNT + 1;
        // With no listable cards, one empty page is still created.
        pagesAmount = pagesAmount == 0 ? 1 : pagesAmount;

        SetupNFTPanel(nftStashPanelSetUpper, removedUsedNFT, view, pagesAmount, NFTConstants.ACTIVE_STASH);

        onSetUpEndAction?.Invoke();

        if (_previousNFTAmount != cards.Length)
        {
            _previousNFTAmount = cards.Length;
            
            SetNFTImages(removedUsedNFT);
        }
        else
        {
            SetNFTImages(removedUsedNFT);
        }
    }

    /// <summary>
    /// Refreshes the page images, then picks the stash card sprite. With a null nft_id it asks for
    /// the sprite under an empty key; otherwise it uses the card whose id text matches. If no card
    /// matches, or the array is empty, the sprite is left unchanged.
    /// </summary>
    private void SetNFTImages(NFTCardModel[] cards)
    {
        // The cards are filtered again here, so the unfiltered array from the image event gives
        // the same pages as the panel setup.
        nftStashPanelSetUpper.SetNFTImages(PAGE_NFT_AMOUNT, RemoveUsedNFT(cards));
        for (int j = 0; j < _nFTCardsModel.cards.Length; j++)
        {
            if (_stashArtifacts.nft_id == null)
            {
                _stashView.NftImage.sprite = _nFTSpritesResources.GetSprites("");
                return;
            }

            if (_nFTCardsModel.cards[j].id.ToString() == _stashArtifacts.nft_id)
            {
                _stashView.NftImage.sprite = _nFTSpritesResources.GetSprites(_nFTCardsModel.cards[j].id.ToString());
                return;
            }
        }
    }

    /// <summary>
    /// Keeps cards in their original order, dropping any whose state is neither ACTIVE_STASH nor
    /// ACTIVE_NULL.
    /// </summary>
    private NFTCardModel [] RemoveUsedNFT(NFTCardModel [] card)
    {
        List<NFTCardModel> removedList = new List<NFTCardModel>();
        for (int i=0;i<card.Length;i++)
        {
            if (card[i].on == NFTConstants.ACTIVE_STASH || card[i].on == NFTConstants.ACTIVE_NULL)
            {
                removedList.Add(card[i]);
            }
        }

        return removedList.ToArray();
    }

    /// <summary>
    /// Creates the pages, fills them in groups of PAGE_NFT_AMOUNT, sets texts starting from page
    /// index 0, wires both swipe buttons, then sets up the stash buttons with the stored stash data
    /// and level table.
    /// </summary>
    private void SetupNFTPanel(NFTPanelSetUpper nftPanelSetUpper, NFTCardModel[] cardModels, NFTPanelView nFTPanelView, int pagesAmount, string nftPlace = null)
    {
        NFTPanelController panelController =
            new NFTPanelController();

        var nftButtonsSetupper = new NFTStashButtonsSetupper(nFTPanelView);

        //Pagination setUp
        nftPanelSetUpper.CreatePages(pagesAmount);
        nftPanelSetUpper.SetUpPages(PAGE_NFT_AMOUNT, cardModels,
            panelController, nftPlace, _stashArtifacts.nft_id.ToString());

        nftPanelSetUpper.SetUpTexts(0, pagesAmount);
        nftPanelSetUpper.SetSwipeButton(nFTPanelView.SwipeRightButton, pagesAmount, true);
        nftPanelSetUpper.SetSwipeButton(nFTPanelView.SwipeLeftButton, pagesAmount, false);
        //Pagination setUp

        nftButtonsSetupper.Setup(nFTPanelView, _stashArtifacts,
            _resourcesStorageProvider.GetResourcesStorage.NFTLevels);
    }
}

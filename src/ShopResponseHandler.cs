/*
 * Reads server responses for the shop and refreshes the shop panel. SolveResponses walks every
 * response, keeps the latest shop artifacts, player artifacts and gold it sees, and writes the
 * cost modifier and balance texts as it goes. After the loop it either builds a fresh
 * ShopController from the stored state or, when only the gold changed, refreshes that controller's
 * buttons. Stored state persists between calls, so a later balance-only response reuses the last
 * known artifact lists.
 */
using Core.Controllers;
using Core;
using Data;
using Models;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopResponseHandler : IResponsesHandler
{
    private readonly ShopPanelView _shopPanelView;
    private readonly ArtifactsInfoStorage _artefactsInfoStorage;
    private readonly IProvideGameData _provideGameData;
    private readonly IResourcesStorageProvider _resourcesStorageProvider;
    /// <summary>
    /// These start empty rather than null, so a controller can be built before any shop or artifact
    /// data arrives.
    /// </summary>
    private ArtifactModel[] _shopArtifacts = new ArtifactModel[0];
    private ArtifactsModel _playerArtifacts = new ArtifactsModel();
    /// <summary>
    /// Last gold value seen. It starts at zero, so a first reported gold of zero does not count as
    /// a change.
    /// </summary>
    private float _piastrs;
    private Core.Controllers.ShopController shopController;

    public ShopResponseHandler(ShopPanelView shopPanelView, ArtifactsInfoStorage artefactsInfoStorage,
        IProvideGameData provideGameData, IResourcesStorageProvider resourcesStorageProvider)
    {
        _shopPanelView = shopPanelView;
        _artefactsInfoStorage = artefactsInfoStorage;
        _provideGameData = provideGameData;
        _resourcesStorageProvider = resourcesStorageProvider;
    }

    public async void SolveResponses(RequestModel requestModel)
    {
        if (requestModel != null)
        {
            bool isBalanceChanged = false;
            bool isRebuildNeeded = false;
            if (requestModel.responses != null)
            {
                int cycles = requestModel.responses.Length;
                // When several responses carry the same part, the last one wins, because each one
                // overwrites the stored field.
                for (int i = 0; i < cycles; i++)
                {
                    if (requestModel.responses[i].shop != null)
                    {
                        _shopArtifacts = requestModel.responses[i].shop.shop_af;

                        _shopPanelView.ShopArtifactInventory.CostModifierText.text =
                            $"Cost modifier: x{requestModel.responses[i].shop.cost_mod}";

                        isRebuildNeeded = true;
                    }

                    if (requestModel.responses[i].af != null)
                    {
                        _playerArtifacts = requestModel.responses[i].af;
                        isRebuildNeeded = true;
                    }

                    if (requestModel.responses[i].player != null)
                    {
                        PlayerStatsModel player = requestModel.responses[i].player;
                        // A gold value of -1 is skipped, leaving both the balance text and the
                        // stored value unchanged.
                        if (player.gold != -1)
                        {
                            _shopPanelView.ShopArtifactInventory.BalanceText.text =
                                $"Balance: <color=#EBAB55>{player.gold}</color>";

                            if (_piastrs != player.gold)
                            {
                                _piastrs = player.gold;
                                isBalanceChanged = true;
                            }
                        }
                    }
                }

                // A rebuild replaces the controller and also sets up its buttons, so it takes
                // precedence over the balance-only path.
                if (isRebuildNeeded)
                {
                    shopController = new Core.Controllers.ShopController(_shopPanelView, _shopArtifacts,
                        _playerArtifacts, _artefactsInfoStorage, _provideGameData, _resourcesStorageProvider);

                    shopController.SetUp();
                    shopController.SetUpButtons();
                    shopController.SetUpButtonDependencies();
                }
                else if (isBalanceChanged)
                {
                    // The balance can change before any shop data has arrived, so the controller
                    // is created here from whatever state is stored.
                    if (shopController == null)
                        shopController = new Core.Controllers.ShopController(_shopPanelView, _shopArtifacts,
                            _playerArtifacts, _artefactsInfoStorage, _provideGameData, _resourcesStorageProvider);

                    shopController.SetUpButtons();
                }
            }
        }
    }
}

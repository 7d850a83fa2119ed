/*
 * Lets the player move artifacts between a stash and their bag and keeps the server in step. SetUp
 * fills in stack limits, moves stash overflow into the bag, draws both grids and wires each slot
 * so a press moves one item to the other side. Moves change only the models. SendCommand sends the
 * stash contents as a list of ids when the close or equip button is pressed, and only when that
 * list differs from the last one. Buying a slot checks the balance, then either sends the purchase
 * or shows a bank link.
 */
using System;
using System.Collections.Generic;
using Data;
using Models;
using UnityEngine.Serialization;
using UnityEngine;

namespace Core.Controllers
{
    public class StashController
    {
        public StashController(StashView stashView, ArtifactsInfoStorage artefactsInfoStorage, IProvideGameData provideGameData, NFTCardsModel nFTCardsModel, IResourcesStorageProvider resourcesStorageProvider)
        {
            _stashView = stashView;
            _artefactsInfoStorage = artefactsInfoStorage;
            _provideGameData = provideGameData;
            _nFTCardsModel = nFTCardsModel;
            _resourcesStorageProvider = resourcesStorageProvider;
            _stashInventoryView = stashView.StashInventory;
            _playerStashInventoryView = stashView.PlayerInventory;
        }

        /// <summary>
        /// Must run before any button handler is pressed, since those handlers read the
        /// _stashArtifacts and _previousSendCommand set here.
        /// </summary>
        public void SetUp(ArtifactsModel player, StashArtifactsModel stash)
        {
            // Stack limits and counts are filled before any room check, because TryGetArtifact
            // compares count to max_count.
            SetArtifactsValues(player.artifacts, _artefactsInfoStorage);
            SetArtifactsValues(stash.artifacts, _artefactsInfoStorage);

            int playerMaxSlots = player.af_slots;
            // stash.af_slots is a string. If it cannot be parsed it becomes 0, and the stash is not
            // trimmed below.
            bool stashSlotsParsed = int.TryParse(stash.af_slots, out int stashMaxSlots);

            _playerArtifacts = player;
            _stashArtifacts = stash;
            // With no free list, nothing is drawn or wired.
            if (_stashArtifacts.artifacts.free != null)
            {
                // When the stash holds more than its slots, the first items are moved to the bag
                // while the bag, blocked items included, has a free slot; what does not fit stays in
                // the stash. The result is then sent.
                if (stashSlotsParsed && stashMaxSlots < _stashArtifacts.artifacts.free.Count)
                {
                    while (_stashArtifacts.artifacts.free.Count > stashMaxSlots)
                    {
                        // Example: a stash with 5 slots holding 7 stacks and a 10-slot bag holding
                        // 9 items. One stack moves and fills the bag, the loop breaks, and the
                        // stash keeps 6.
                        if (_playerArtifacts.artifacts.free.Count + _playerArtifacts.artifacts.block.Count < playerMaxSlots)
                        {
                            // Whole stacks move with their count and take one bag slot each.
                            _playerArtifacts.artifacts.free.Add(_stashArtifacts.artifacts.free[0]);
                        }
                        else
                            break;
                        _stashArtifacts.artifacts.free.RemoveAt(0);
                    }
                    SendCommand();
                }
                // Stores the stash list so the next SendCommand can skip a send when nothing
                // changed. It is built as SendCommand builds it: each id repeated count times.
                string artifacts = "";
                for (int i = 0; i < _stashArtifacts.artifacts.free.Count; i++)
                {
                    for (int j = 0; j < _stashArtifacts.artifacts.free[i].count; j++)
                        artifacts += _stashArtifacts.artifacts.free[i].id + " ";
                }
                if (artifacts != _previousSendCommand)
                { 
                    _previousSendCommand = artifacts;
                }
                // stash is the same object as _stashArtifacts, so these counts include any
                // trimming done above.
                int stashArtifactsCount = stash.artifacts.free.Count + stash.artifacts.block.Count;
                int playerArtifactsCount = _playerArtifacts.artifacts.free.Count + _playerArtifacts.artifacts.block.Count;
                _setUpper.SetUpArtifactsPanel(stashArtifactsCount, _stashInventoryView, stashMaxSlots, PAGE_STASH_ARTIFACTS_AMOUNT);
                _setUpper.SetUpPages(
                    _setUpper.GetAllArtifacts(stash.artifacts),
                    _stashInventoryView,
                    PAGE_STASH_ARTIFACTS_AMOUNT,
                    _artefactsInfoStorage
                );

                _setUpper.SetUpArtifactsPanel(playerArtifactsCount, _playerStashInventoryView, playerMaxSlots, PAGE_STASH_ARTIFACTS_AMOUNT);
                _setUpper.SetUpPages(
                    _setUpper.GetAllArtifacts(
                        _playerArtifacts.artifacts
                    ),
                    _playerStashInventoryView,
                    PAGE_STASH_ARTIFACTS_AMOUNT,
                    _artefactsInfoStorage
                );

                // SetUpPanels is called twice with the sides swapped. This first call wires the
                // bag's slots to move items into the stash, and the second wires the stash's slots
                // to move items into the bag.
                SetUpPanels(
                    stashMaxSlots,
                    playerMaxSlots,
                    _stashView.PlayerInventory.InventoryPageViews,
                    _stashView.StashInventory.InventoryPageViews,
                    stash.artifacts,
                    player.artifacts,
                    _stashInventoryView,
                    _playerStashInventoryView
                );

                SetUpPanels(
                    playerMaxSlots,
                    stashMaxSlots,
                    _stashView.StashInventory.InventoryPageViews,
                    _stashView.PlayerInventory.InventoryPageViews,
                    player.artifacts,
                    stash.artifacts,
                    _playerStashInventoryView,
                    _stashInventoryView
                );
            }
        }

        /// <summary>
        /// Wires every slot on the source pages so that a press moves one item from that slot to
        /// the receiving side. The stash-named parameters describe the source and the player-named
        /// ones the receiver; these names are roles only, since SetUp calls it both ways. After a
        /// move both grids are redrawn. With repeat true, the receiving side's slots are then
        /// rewired once in the opposite direction, and that nested call passes false so it goes no
        /// further.
        /// </summary>
        private void SetUpPanels(int playerSlots, int stashSlots, List<InventoryPageView> stashInventoryPages, List<InventoryPageView> playerInventoryPages, ArtifactVariantsModel playerArtifacts, ArtifactVariantsModel stashArtifacts, InventoryView playerInventoryView, InventoryView stashInventoryView, bool repeat = true)
        {
            for (int i = 0; i < stashInventoryPages.Count; i++)
            {
                InventoryPageView inventoryPageView = stashInventoryPages[i];
                for (int j = 0; j < inventoryPageView.InventorySlotViews.Length; j++)
                {
                    // Index into the source free list. Pages hold 9 slots, so slot 2 on the second
                    // page is 9 * 1 + 2 = 11; the handler reads the list when pressed, not when
                    // wired.
                    int index = PAGE_STASH_ARTIFACTS_AMOUNT * i + j;
                    inventoryPageView.InventorySlotViews[j].ActivationButton.OnButtonPressed = null;
                    inventoryPageView.InventorySlotViews[j].ActivationButton.OnButtonPressed += () =>
                    {
                        // A move is allowed into a stack of the same id with room left, or else
                        // into a free slot on the receiving side, where blocked items take slots too.
                        if ((TryGetArtifact(playerArtifacts.free, stashArtifacts.free[index].id) != null ? TryGetArtifact(playerArtifacts.free, stashArtifacts.free[index].id).max_count > TryGetArtifact(playerArtifacts.free, stashArtifacts.free[index].id).count : playerArtifacts.free.Count + playerArtifacts.block.Count < playerSlots))
                        {
                            MoveArtifact(playerArtifacts, stashArtifacts, index);
                            // Both grids are rebuilt from their free and blocked counts after each move.
                            _setUpper.SetUpArtifactsPanel(stashArtifacts.free.Count + stashArtifacts.block.Count, stashInventoryView, stashSlots, PAGE_STASH_ARTIFACTS_AMOUNT);
                            _setUpper.SetUpPages(
                                _setUpper.GetAllArtifacts(
                                    stashArtifacts
                                ),
                                stashInventoryView,
                                PAGE_STASH_ARTIFACTS_AMOUNT,
                                _artefactsInfoStorage
                            );
                            _setUpper.SetUpArtifactsPanel(playerArtifacts.free.Count + playerArtifacts.block.Count, playerInventoryView, playerSlots, PAGE_STASH_ARTIFACTS_AMOUNT);
                            _setUpper.SetUpPages(
                                _setUpper.GetAllArtifacts(
                                    playerArtifacts
                                ),
                                playerInventoryView,
                                PAGE_STASH_ARTIFACTS_AMOUNT,
                                _artefactsInfoStorage
                            );
                            if (repeat)
                            {
                                SetUpPanels(stashSlots, playerSlots, playerInventoryPages, stashInventoryPages, stashArtifacts, playerArtifacts, stashInventoryView, playerInventoryView, false);
                            }
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Takes one item off the source stack at index. A stack of more than one drops by one,
        /// while a single item is removed from the list, which shifts later indices down. In the
        /// single case the receiver is updated first, because TryMoveOrCreateArtifact reads
        /// free[index].
        /// </summary>
        private void MoveArtifact(ArtifactVariantsModel playerArtifacts, ArtifactVariantsModel stashArtifacts, int index)
        {
            if (stashArtifacts.free[index].count > 1)
            {
                stashArtifacts.free[index].count -= 1;
                TryMoveOrCreateArtifact(playerArtifacts, stashArtifacts, index);
            }
            else
            {
                TryMoveOrCreateArtifact(playerArtifacts, stashArtifacts, index);
                stashArtifacts.free.RemoveAt(index);
            }
        }

        /// <summary>
        /// Adds one item to the first receiving stack of the same id that has room, or appends a
        /// copy with count 1 when none does. Example: a receiving stack of that id at 3 of 3 is
        /// passed over, so a new stack of 1 starts and takes another slot.
        /// </summary>
        private void TryMoveOrCreateArtifact(ArtifactVariantsModel playerArtifacts, ArtifactVariantsModel stashArtifacts, int index)
        {
            if (TryGetArtifact(playerArtifacts.free, stashArtifacts.free[index].id) == null)
            {
                playerArtifacts.free.Add(CreateModel(stashArtifacts.free[index], _artefactsInfoStorage));
                playerArtifacts.free[playerArtifacts.free.Count - 1].count = 1;
            }
            else
            {
                TryGetArtifact(playerArtifacts.free, stashArtifacts.free[index].id).count += 1;
            }
        }

        /// <summary>
        /// Returns the first stack with this id whose count is below max_count, or null if there is
        /// none; full stacks of the same id count as absent.
        /// </summary>
        private ArtifactModel TryGetArtifact(List<ArtifactModel> artifactModels, int id)
        {
            for (int i = 0; i < artifactModels.Count; i++)
            {
                if (artifactModels[i].id == id)
                {
                    if (artifactModels[i].count < artifactModels[i].max_count)
                    {
                        return artifactModels[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Closing the stash and pressing the equip button both push the stash contents;
        /// SendCommand skips the send when nothing has changed.
        /// </summary>
        public void SetUpButtonDependencies(ButtonView openButtonView)
        {
            _stashView.PanelCloseButton.OnButtonPressed = null;
            _stashView.PanelCloseButton.OnButtonPressed += () =>
            {
                _stashView.gameObject.SetActive(false);
                SendCommand();
            };

            _stashView.NftEquipButton.OnButtonPressed = null;
            _stashView.NftEquipButton.OnButtonPressed += () =>
            {
                SendCommand();
            };
        }

        public void SetUpSlotBuyText(int slotCost)
        {
            _stashView.SlotCostText.text = $"Cost: <color=#EBAB55>{slotCost}</color>";
            _stashView.ConfirmText.text = $"Do you what to buy slot for <b>this harbor</b>? Buy price: <color=#EBAB55>{slotCost} {GameConstants.DOUBLOONS}</color>. \nConfirm purchase? ";
        }

        public void SetUpSlotBuyButton(int slotCost)
        {
            _stashView.BuySlotButton.OnButtonPressed = null;
            // The purchase command carries the current stash contents in the same one-id-per-item
            // form that SendCommand builds.
            _stashView.BuySlotButton.OnButtonPressed += () =>
            {
                string artifactsId = "";
                for (int i = 0; i < _stashArtifacts.artifacts.free.Count; i++)
                {
                    // Counts below 1 are raised to 1 in the model itself, so every stack adds at
                    // least one id.
                    _stashArtifacts.artifacts.free[i].count = _stashArtifacts.artifacts.free[i].count < 1 ? 1 : _stashArtifacts.artifacts.free[i].count;
                    for (int j = 0; j < _stashArtifacts.artifacts.free[i].count; j++)
                    {
                        artifactsId += _stashArtifacts.artifacts.free[i].id + " ";
                    }
                }
                _stashView.ConfirmPanel.SetActive(false);
                // A balance equal to the cost is enough to buy.
                if (slotCost <= _provideGameData.GetPiastrs)
                {
                    UnityEngine.Debug.Log($"Id: {artifactsId}");
                    JSCommandSender.SendCommand("BUY STASH SLOT " + artifactsId, true);
                }
                else
                {
                    _stashView.ShopLink.gameObject.SetActive(true);
                    // Wired only the first time the link panel is used, so later presses do not
                    // stack handlers.
                    if (_stashView.ShopLink.OpenBankPanelButton.OnButtonPressed == null)
                    {
                        _stashView.ShopLink.OpenBankPanelButton.OnButtonPressed += () =>
                        {
                            _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(UIPanelVariants)].Assets[UIPanelVariants.BANK].SetActive(true);
                            _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(UIPanelVariants)].Assets[UIPanelVariants.STASH].SetActive(false);
                        };
                    }
                }
            };
        }

        /// <summary>
        /// Only colors the text; the balance is checked again when the button is pressed.
        /// </summary>
        public void SetUpBubuttonTextColor(int slotCost)
        {
            if (slotCost <= _provideGameData.GetPiastrs)
            {
                _stashView.BuySlotButton.Text.color = new ColorConvertor().GetColorFromString(ConstantsColor.ACTIVE_TEXT_CODE);
            }
            else
            {
                _stashView.BuySlotButton.Text.color = new ColorConvertor().GetColorFromString(ConstantsColor.INACTIVE_TEXT_CODE);
            }
        }

        /// <summary>
        /// Builds the stash as space-separated ids, one per item, and sends "STASH AF" with that
        /// list only when it differs from the last one. Example: stacks of id 3 with count 2 and id
        /// 8 with count 1 give "3 3 8 ", sent as "STASH AF 3 3 8 ".
        /// </summary>
        private void SendCommand()
        {
            string artifactsId = "";
            for (int i = 0; i < _stashArtifacts.artifacts.free.Count; i++)
            {
                _stashArtifacts.artifacts.free[i].count = _stashArtifacts.artifacts.free[i].count < 1 ? 1 : _stashArtifacts.artifacts.free[i].count;
                for (int j = 0; j < _stashArtifacts.artifacts.free[i].count; j++)
                {
                    artifactsId += _stashArtifacts.artifacts.free[i].id + " ";
                }
            }
            if (artifactsId != _previousSendCommand)
            {
                Debug.Log($"af id: {artifactsId}");
                _previousSendCommand = artifactsId;
                JSCommandSender.SendCommand("STASH AF " + _previousSendCommand, true);
            }
        }

        /// <summary>
        /// Copies the artifact with the max_count SetArtifactsValues gave it (1 for an id the info
        /// storage lacks).
        /// </summary>
        private ArtifactModel CreateModel(ArtifactModel artifactModel, ArtifactsInfoStorage artifactsInfoStorage)
        {
            return new ArtifactModel
            {
                active = artifactModel.active,
                Blocked = artifactModel.Blocked,
                cost = artifactModel.cost,
                count = artifactModel.count,
                descr = artifactModel.descr,
                id = artifactModel.id,
                img = artifactModel.img,
                pos = artifactModel.pos,
                title = artifactModel.title,
                turns = artifactModel.turns,
                type = artifactModel.type,
                zones = artifactModel.zones,
                max_count = artifactModel.max_count
            };
        }

        /// <summary>
        /// Sets max_count from the info storage (1 for unknown ids) and raises counts below 1 to 1,
        /// for both free and blocked items; the room checks, moves and SendCommand all rely on
        /// these values.
        /// </summary>
        private void SetArtifactsValues(ArtifactVariantsModel artifacts, ArtifactsInfoStorage artifactsInfoStorage)
        {
            for (int i = 0; i < artifacts.free.Count; i++)
            {
                artifacts.free[i].max_count = artifactsInfoStorage.ArtefictsInfo.ContainsKey(artifacts.free[i].id) ? artifactsInfoStorage.ArtefictsInfo[artifacts.free[i].id].MaxCount : 1;
                artifacts.free[i].count = artifacts.free[i].count < 1 ? 1 : artifacts.free[i].count;
            }
            for (int i = 0; i < artifacts.block.Count; i++)
            {
                artifacts.block[i].max_count = artifactsInfoStorage.ArtefictsInfo.ContainsKey(artifacts.block[i].id) ? artifactsInfoStorage.ArtefictsInfo[artifacts.block[i].id].MaxCount : 1;
                artifacts.block[i].count = artifacts.block[i].count < 1 ? 1 : artifacts.block[i].count;
            }
        }

        private StashView _stashView;
        private readonly IProvideGameData _provideGameData;
        private int _skin;
        private bool _setuped;
        private readonly InventoryView _stashInventoryView;
        private readonly InventoryView _playerStashInventoryView;
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private PlayerProfileView _playerProfileView;
        private readonly IProvideRequestButtonRealisation _provideRequestButtonRealisation;
        private readonly ArtifactsInfoStorage _artefactsInfoStorage;
        /// <summary>
        /// Slots per stash page, also used to map a pressed slot to its list index.
        /// </summary>
        private const int PAGE_STASH_ARTIFACTS_AMOUNT = 9;
        private bool _setupped;
        /// <summary>
        /// Replaced by the models passed to SetUp; the moves then edit those same objects.
        /// </summary>
        private ArtifactsModel _playerArtifacts = new ArtifactsModel();
        private StashArtifactsModel _stashArtifacts = new StashArtifactsModel();
        private ArtifactsModel _artifacts = new ArtifactsModel();
        private NFTCardsModel _nFTCardsModel = new NFTCardsModel();
        private readonly ArtifactsPanelSetUpper _setUpper = new ArtifactsPanelSetUpper();
        private string _json = "{\"af_slots\":23,\"artifacts\":[{\"id\":\"art02\",\"pos\":0,\"active\":0,\"turns\":1},{\"id\":\"art02\",\"pos\":1,\"active\":0,\"turns\":1}]}";
        /// <summary>
        /// The last stash id list that was sent or recorded by SetUp; empty until then.
        /// </summary>
        private string _previousSendCommand = "";
    }
}

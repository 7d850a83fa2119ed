/*
 * Wires the shop's artifact grid and its shared detail panel to purchase actions. Setup walks
 * every active artifact view on every inventory page and works out how many more of that artifact
 * the player's bag can take. It passes that room and the GetPiastrs balance to
 * SetBuyArtifactsButton, which either arms the buy and confirm buttons or makes a press shake a
 * label or open the bank link panel. An artifact's info button fills the detail panel through
 * SetUpInfoPanel, which reuses SetBuyArtifactsButton and adds quantity buttons backed by the
 * buyArtifacts field. Setup must run before the other methods, since they read the _shopArtifact
 * it stores.
 */
using System.Collections.Generic;
using Models;
using Core.Controllers;
using UnityEngine;
using Data;

namespace Core.Controllers
{
    public class ShopButtonsSetupper
    {
        public ShopButtonsSetupper(IProvideGameData provideGameData, IResourcesStorageProvider resourcesStorageProvider)
        {
            _provideGameData = provideGameData;
            _resourcesStorageProvider = resourcesStorageProvider;
        }

        public void Setup(ShopArtifactInventoryView shopArtifact, ArtifactsModel playerArtifacts)
        {
            // Stored first because CloseLinkPanels, SwitchInteract and every button handler read
            // it; the info panel stays hidden until an info button opens it.
            _shopArtifact = shopArtifact;
            shopArtifact.ShopArtifactInfoView.gameObject.SetActive(false);
            for (int j = 0; j < shopArtifact.InventoryPageViews.Count; j++)
            {
                for (int m = 0; m < shopArtifact.InventoryPageViews[j].ShopArtifactViews.Length; m++)
                {
                    var artifact = shopArtifact.InventoryPageViews[j].ShopArtifactViews[m];
                    // Inactive views are page slots with no artifact in them and are skipped.
                    if (artifact.gameObject.activeSelf)
                    {
                        // The unit price is read back from the label the page setup wrote, so that
                        // label must hold a plain integer or int.Parse throws.
                        int cost = int.Parse(artifact.CostText.text);
                        int artifactId = artifact.ArtifactInfo.Id;
                        // A MaxCount of 0 or 1 counts as one item per slot.
                        int maxCount = artifact.ArtifactInfo.MaxCount > 1 ? artifact.ArtifactInfo.MaxCount : 1;
                        // Room for this id is the spare count in the first stack of this id that
                        // is not full, plus free bag slots times the stack size, where blocked
                        // items also take slots. Example: af_slots 10, 6 free and 2 blocked items,
                        // MaxCount 3 and a stack at count 1 give 2 + (10 - 6 - 2) * 3 = 8.
                        int emptySlots = TryGetArtifact(playerArtifacts.artifacts.free, artifactId) != null ?
                                            TryGetArtifact(playerArtifacts.artifacts.free, artifactId).max_count - TryGetArtifact(playerArtifacts.artifacts.free, artifactId).count +
                                            (playerArtifacts.af_slots - playerArtifacts.artifacts.free.Count - playerArtifacts.artifacts.block.Count) * maxCount
                                            : (playerArtifacts.af_slots - playerArtifacts.artifacts.free.Count - playerArtifacts.artifacts.block.Count) * maxCount;
                        // Buying straight from the grid is always for one item, so buyOne is true.
                        SetBuyArtifactsButton(artifact.BuyButton, artifact.ConfirmButton, artifact, emptySlots != 0, _provideGameData.GetPiastrs >= cost, true);
                        artifact.ConfirmText.text = $"Buy price: <b><color=#EBAB55>{cost} {GameConstants.DOUBLOONS}</color></b>. Confirm purchase?";
                        // Handlers are cleared before adding so that repeated Setup calls do not
                        // stack duplicate listeners.
                        artifact.ShowinfoButton.OnButtonPressed = null;
                        artifact.ShowinfoButton.Panel = shopArtifact.ShopArtifactInfoView.gameObject;
                        artifact.ShowinfoButton.OnButtonPressed += () =>
                        {
                            // emptySlots is captured per artifact, so the info panel uses the room
                            // counted in this Setup call rather than a fresh count.
                            SetUpInfoPanel(shopArtifact.ShopArtifactInfoView, artifact, emptySlots);
                            CloseLinkPanels();
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Hides the bank link panel; it needs Setup to have stored _shopArtifact first.
        /// </summary>
        public void CloseLinkPanels(ShopArtifactView artifactInfoView = null)
        {
            _shopArtifact.BigBhopLinkPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Clears both buttons' handlers, then takes one of two paths. When the player can pay and
        /// has room, the buy button becomes usable and the confirm button sends the purchase.
        /// Otherwise the buy button is disabled and a press gives feedback instead. buyOne picks
        /// the amount that is sent: 1 for the grid, or the value of buyArtifacts at the moment
        /// confirm is pressed for the info panel.
        /// </summary>
        private void SetBuyArtifactsButton(TMPTextButtonView buyButton, SwitchButton confirmButton, ShopArtifactView artifact, bool enoughSpace, bool canBuy, bool buyOne)
        {
            string artifactId = "";
            confirmButton.OnButtonPressed = null;
            buyButton.OnButtonPressed = null;
            if (canBuy && enoughSpace)
            {
                SwitchInteract(buyButton, true);
                buyButton.Text.color = new ColorConvertor().GetColorFromString(ConstantsColor.ACTIVE_TEXT_CODE);
                buyButton.OnButtonPressed += () =>
                {
                    CloseLinkPanels();
                };
                confirmButton.OnButtonPressed += () =>
                {
                    // The id is read when confirm is pressed, not when the handler is wired.
                    artifactId = artifact.ArtifactInfo.Id.ToString();
                    if (artifactId != "")
                    {
                        // Example: confirming three of id 7 from the info panel sends "BUY SHOP AF
                        // 7 3".
                        JSCommandSender.SendCommand("BUY SHOP AF " + artifactId + " " + (buyOne == true ? 1 : buyArtifacts), true);
                    }
                };
                // Returning here skips the disabled-state wiring below.
                return;
            }
            SwitchInteract(buyButton, false);
            buyButton.OnButtonPressed += () =>
            {
                CloseLinkPanels(artifact);
                // With room but too little money, the price shakes and the info panel gives way to
                // the bank link panel; in any other case (no room) the bag amount label shakes.
                if (!canBuy && enoughSpace)
                {
                    _uIAnimator.ShakeAnimation<TMPro.TMP_Text>(artifact.CostText, false, 0.25f);
                    _shopArtifact.ShopArtifactInfoView.gameObject.SetActive(false);
                    _shopArtifact.BigBhopLinkPanel.gameObject.SetActive(true);
                }
                else
                {
                    _uIAnimator.ShakeAnimation<TMPro.TMP_Text>(_shopArtifact.AmountText, false, 0.25f);
                }
            };
            // The bank button is wired only once, since every artifact shares the same link panel.
            if (_shopArtifact.BigBhopLinkPanel.OpenBankPanelButton.OnButtonPressed == null)
            {
                _shopArtifact.BigBhopLinkPanel.OpenBankPanelButton.OnButtonPressed += () =>
                {
                    // Opens the bank panel and hides the shop window through the shared asset
                    // lookup.
                    _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(UIPanelVariants)].Assets[UIPanelVariants.BANK].SetActive(true);
                    _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(UIWindowPanelVariants)].Assets[UIWindowPanelVariants.SHOP].SetActive(false);
                };
            }
        }

        /// <summary>
        /// Turns a buy button's usability on or off through its SwitchButton (if it has one), its
        /// enabled flag and its text color. Whatever button is passed in, it also clears the info
        /// panel's buy handler and rewires it to toggle the confirm panel only when canOpen is
        /// true.
        /// </summary>
        private void SwitchInteract(TMPTextButtonView buyButton, bool canOpen)
        {
            if (buyButton.GetComponent<SwitchButton>() != null)
            {
                buyButton.GetComponent<SwitchButton>().CanSwitch = canOpen;
            }
            _shopArtifact.ShopArtifactInfoView.BuyButton.OnButtonPressed = null;
            if (canOpen)
            {
                _shopArtifact.ShopArtifactInfoView.BuyButton.OnButtonPressed += () =>
                {
                    _shopArtifact.ConfirmPanel.SetActive(!_shopArtifact.ConfirmPanel.activeSelf);
                };
            }
            buyButton.enabled = canOpen;
            buyButton.Text.color = new ColorConvertor().GetColorFromString(canOpen ? ConstantsColor.ACTIVE_TEXT_CODE : ConstantsColor.INACTIVE_TEXT_CODE);
        }

        /// <summary>
        /// Fills the shared info panel for one artifact and resets the quantity to 1. The quantity
        /// buttons change buyArtifacts, and the confirm handler wired by SetBuyArtifactsButton
        /// reads that value when it is pressed.
        /// </summary>
        private void SetUpInfoPanel(ShopArtifactInfoView shopArtifactInfo, ShopArtifactView artifact, int emptySlots)
        {
            buyArtifacts = 1;
            shopArtifactInfo.BuyAmountText.text = $"{buyArtifacts}";

            shopArtifactInfo.ArttifactImage.sprite = artifact.ArtifactInfo.Sprite;
            shopArtifactInfo.HeaderText.text = artifact.ArtifactInfo.Title;
            shopArtifactInfo.DescriptionText.text = artifact.ArtifactInfo.Description;
            shopArtifactInfo.CostText.text = artifact.CostText.text;

            // Parsed once from the unit price; every total below is cost times the quantity.
            var cost = int.Parse(shopArtifactInfo.CostText.text);
            shopArtifactInfo.ConfirmText.text = $"Buy price: <b><color=#EBAB55>{cost} {GameConstants.DOUBLOONS}</color></b>. Confirm purchase?";

            SetBuyArtifactsButton(shopArtifactInfo.BuyButton, shopArtifactInfo.ConfirmButton, artifact, emptySlots != 0, _provideGameData.GetPiastrs >= cost, false);

            shopArtifactInfo.DecreaseButton.OnButtonPressed = null;
            shopArtifactInfo.DecreaseButton.OnButtonPressed += () =>
            {
                _uIAnimator.ShakeAnimation<TMPro.TMP_Text>(shopArtifactInfo.BuyAmountText, buyArtifacts > 1, 0.25f);
                // The quantity never drops below 1.
                if (buyArtifacts > 1)
                {
                    buyArtifacts--;
                    shopArtifactInfo.BuyAmountText.text = $"{buyArtifacts}";
                    shopArtifactInfo.CostText.text = $"{cost * buyArtifacts}";
                    shopArtifactInfo.ConfirmText.text = $"Buy price: <b><color=#EBAB55>{cost * buyArtifacts} {GameConstants.DOUBLOONS}</color></b>. Confirm purchase?";
                    SetBuyArtifactsButton(shopArtifactInfo.BuyButton, shopArtifactInfo.ConfirmButton, artifact, emptySlots != 0, true, false);
                }
            };

            shopArtifactInfo.IncreaseButton.OnButtonPressed = null;
            shopArtifactInfo.IncreaseButton.OnButtonPressed += () =>
            {
                _uIAnimator.ShakeAnimation<TMPro.TMP_Text>(shopArtifactInfo.BuyAmountText, (emptySlots > buyArtifacts && _provideGameData.GetPiastrs >= cost * (buyArtifacts + 1)), 0.25f);
                // Example: cost 50, balance 160, 4 empty slots and quantity 2 give 150 <= 160 and
                // 4 > 2, so the quantity becomes 3; the next press would need 200 and does
                // nothing.
                if (_provideGameData.GetPiastrs >= cost * (buyArtifacts + 1) && emptySlots > buyArtifacts)
                {
                    buyArtifacts++;
                    shopArtifactInfo.CostText.text = $"{cost * buyArtifacts}";
                    shopArtifactInfo.ConfirmText.text = $"Buy price: <b><color=#EBAB55>{cost * buyArtifacts} {GameConstants.DOUBLOONS}</color></b>. Confirm purchase?";
                    shopArtifactInfo.BuyAmountText.text = $"{buyArtifacts}";
                }
            };
        }

        /// <summary>
        /// Returns the first stack with this id that still has room (count below max_count), or
        /// null if there is none, so full stacks of the same id are passed over.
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
        /// Quantity chosen in the info panel; one value shared by all artifacts and reset to 1 each
        /// time the panel opens.
        /// </summary>
        private int buyArtifacts;
        private readonly IProvideGameData _provideGameData;
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private ShopArtifactInventoryView _shopArtifact;
        private UIAnimator _uIAnimator = new UIAnimator();
    }
}

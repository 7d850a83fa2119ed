/*
 * Applies bank replies to the bank panel. Each response with a nonzero transaction id shows the
 * claim result and resets the exchange panel's available piastres and rate. Each response carrying
 * a bank model rebuilds the deposit toggles, deposits, rewards, claim slots and NFT info through
 * the BankController. The constructor sets up the controller and subscribes the exchange panel's
 * buttons once, so those handlers outlive every later response. The exchange handlers read _course
 * and _exchangeReward when they run, not when they were subscribed. A Convert press must therefore
 * set the reward before the confirm button sends its command.
 */
using System;
using System.Collections.Generic;
using Core.Controllers;
using Data;
using Models;
using UnityEngine;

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
        private readonly CoroutineManager _coroutineRunner;
        private readonly Action<NFTCardModel[]> _onNFTImageDownload;
        private readonly BankController _bankController;
        /// <summary>
        /// Claim slots built from the last bank model. They are destroyed and cleared on each
        /// rebuild, so slots from earlier replies never pile up under RewardsParent.
        /// </summary>
        private readonly List<RewardSlot> _claimSlots = new List<RewardSlot>();
        /// <summary>
        /// Set by a slot's Convert button and read by the exchange confirm button. The typed
        /// piastres are sent against this reward's id.
        /// </summary>
        private BankRewardModel _exchangeReward;
        /// <summary>
        /// Piastres-to-doubloons rate used by the input field's preview. It is replaced both by
        /// Convert (the bank's claim_course) and by a claim result (available_course).
        /// </summary>
        private float _course;

        public BankResponseHandler(BankPanelView bankPanelView, IResourcesStorageProvider resourcesStorageProvider,
            IProvideGameData provideGameData, CoroutineManager coroutineRunner, Action<NFTCardModel[]> onNFTImageDownload)
        {
            _bankPanelView = bankPanelView;
            _resourcesStorageProvider = resourcesStorageProvider;
            _provideGameData = provideGameData;
            _coroutineRunner = coroutineRunner;
            _onNFTImageDownload = onNFTImageDownload;

            // Built and wired here, once, so the controller's button subscriptions are not
            // repeated on every bank reply.
            _bankController = new BankController(_bankPanelView, _coroutineRunner);
            _bankController.SetUp();
            _bankController.SetUpButtonDependencies();
            // The exchange buttons use += and run only here, so each button gets exactly one
            // handler for the handler's lifetime.
            SetUpExchangeButtons(_bankPanelView.ClaimPanel.ExchanePanel);
        }

        /// <summary>
        /// Being async void, this returns to its caller at the first sprite download. The following
        /// responses are handled only after that download finishes, in order, and the caller cannot
        /// observe exceptions thrown after the await.
        /// </summary>
        public async void SolveResponses(RequestModel requestModel)
        {
            if (requestModel?.responses == null)
                return;

            foreach (ResponseModel response in requestModel.responses)
            {
                // A transaction_id of 0 means the response carries no claim result. A response can
                // carry both a result and a bank model, and the result is applied first.
                if (response.transaction_id != 0)
                {
                    ShowClaimResult(response);
                }

                if (response.bank == null)
                    continue;

                BankModel bank = response.bank;
                // The deposit views are registered by the toggles, so they come before the deposit slots.
                _bankController.SetupDepositToggles(bank.rewards);
                _bankController.SetupDepositsSlots(bank.deposits);
                _bankController.SetupRewardsSlots(bank.rewards);
                _bankController.SetupCreateDepositButton(bank.rewards);
                SetupClaimSlots(bank);

                // BankModel has no card id, so the card image is downloaded from nft_img itself.
                Sprite nftSprite = await new WebSpritesLoader(_coroutineRunner).DownloadSprite(_provideGameData.GetGameURL + bank.nft_img, "bank_nft");
                _bankController.SetupDepositNFTInfo(bank, nftSprite);
                // Copies whatever AllRewardsView shows at this point, so it has to run after
                // SetupDepositNFTInfo.
                SetupClaimInfo(nftSprite);
            }
        }

        private void SetupClaimInfo(Sprite nftSprite)
        {
            ClaimPanel claimPanel = _bankPanelView.ClaimPanel;
            claimPanel.NftGradeText.text = _bankPanelView.AllRewardsView.NftGradeText.text;
            claimPanel.BaseTaxText.text = _bankPanelView.AllRewardsView.BaseTaxText.text;
            claimPanel.MinimumTaxText.text = _bankPanelView.AllRewardsView.MinimumTaxText.text;
            claimPanel.DaysToMinTaxText.text = _bankPanelView.AllRewardsView.DaysToMinTaxText.text;
            claimPanel.NftImage.sprite = nftSprite;
        }

        /// <summary>
        /// One slot per reward: Claim sends BANK_CLAIM with the reward id, Convert opens the exchange
        /// panel for that reward at the bank's claim course.
        /// </summary>
        private void SetupClaimSlots(BankModel bank)
        {
            ClaimPanel claimPanel = _bankPanelView.ClaimPanel;
            foreach (RewardSlot oldSlot in _claimSlots)
            {
                UnityEngine.Object.Destroy(oldSlot.gameObject);
            }
            _claimSlots.Clear();
            // The "no transaction" text shows only when the bank has no rewards at all.
            claimPanel.NoTransactionText.gameObject.SetActive(bank.rewards.Length == 0);

            foreach (BankRewardModel reward in bank.rewards)
            {
                RewardSlot slot = UnityEngine.Object.Instantiate(claimPanel.RewardSlotPrefab, claimPanel.RewardsParent);
                slot.gameObject.SetActive(true);
                slot.DateText.text = reward.DateTime.ToShortDateString();
                slot.PiastrsText.text = reward.Piastrs.ToString();
                slot.TaxText.text = reward.tax.ToString();
                // For example, DaysTax 3 shows as "3 day".
                slot.DaysText.text = reward.DaysTax + " day";
                slot.ClaimButton.Text.text = reward.IsClaimed ? "Claimed" : "Claim";
                // A claimed reward keeps its slot, but both Claim and Convert are disabled on it.
                slot.ClaimButton.SwitchInteraction(!reward.IsClaimed);
                slot.ConvertButton.SwitchInteraction(!reward.IsClaimed);
                // Each slot's lambda captures its own reward, so pressing Claim sends "BANK_CLAIM
                // <id>" with no amount.
                slot.ClaimButton.OnButtonPressed += () => JSCommandSender.SendCommand($"{ConstantCommands.BANK_CLAIM} {reward.Id}", true);
                // The course is taken from this bank model when the slot is built. A later reply
                // rebuilds the slots with the new value.
                slot.ConvertButton.OnButtonPressed += () => SetupExchange(reward, bank.claim_course);
                _claimSlots.Add(slot);
            }
        }

        private void SetupExchange(BankRewardModel reward, float course)
        {
            _exchangeReward = reward;
            _course = course;
            // The exchange panel shows the chosen reward's piastres as the amount available.
            _bankPanelView.ClaimPanel.ExchanePanel.PiastrsText.text = reward.Piastrs.ToString();
            _bankPanelView.ClaimPanel.ExchanePanel.RateText.text = course.ToString();
        }

        /// <summary>
        /// The typed piastres are spent and bring piastres times the rate in doubloons; the confirm
        /// panel's button sends BANK_CLAIM with the reward id and the piastres.
        /// </summary>
        private void SetUpExchangeButtons(ExchanePanelView exchanePanel)
        {
            // The typed text is read as piastres. If it does not parse, the value is 0, so both
            // Spend and Receive show 0. For example, "7" at course 1.5 gives Spend "7" and Receive
            // "10.5" ("0.##" keeps at most two decimals).
            exchanePanel.DoubloonsInputField.OnInputFieldChange += (string value) =>
            {
                float.TryParse(value, out float piastrs);
                exchanePanel.SpendText.text = piastrs.ToString();
                exchanePanel.ReceiveText.text = (piastrs * _course).ToString("0.##");
            };
            // This only fills the confirmation question. Nothing is sent until the confirm panel's
            // own button is pressed.
            exchanePanel.ExchangeButton.OnButtonPressed += () =>
            {
                exchanePanel.ExchaneConfirmPanel.ExchangeText.text =
                    $"Exchange {exchanePanel.SpendText.text} piastres for {exchanePanel.ReceiveText.text} {GameConstants.DOUBLOONS}?";
            };
            exchanePanel.ExchaneConfirmPanel.ExchangeButton.OnButtonPressed += () =>
                JSCommandSender.SendCommand($"{ConstantCommands.BANK_CLAIM} {_exchangeReward.Id} {exchanePanel.SpendText.text}", true);
        }

        private void ShowClaimResult(ResponseModel response)
        {
            ClaimPanel claimPanel = _bankPanelView.ClaimPanel;
            // After a transaction, the server's remaining piastres and rate replace the panel
            // values. _course changes too, so later typing previews at the new rate.
            claimPanel.ExchanePanel.PiastrsText.text = response.pst_available.ToString();
            _course = response.available_course;
            claimPanel.ExchanePanel.RateText.text = _course.ToString();
            claimPanel.ExchaneResultPanel.ExchangeText.text = $"Transaction {response.transaction_id}: {response.status}";
            claimPanel.ExchaneResultPanel.gameObject.SetActive(true);
        }
    }
}

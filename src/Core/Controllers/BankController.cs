/*
 * Drives the bank panel: it fills the tax and NFT bonus texts, switches between the deposit
 * variant views, sizes and fills the deposit and reward slots, and lets the user pick rewards to
 * combine into a new deposit. The picks live in _depositData, a map from variant to a
 * BankDepositModel. SwitchTransaction fills and empties its transactions list, and
 * GetDepositPiastrsAmount sums it. SetupDepositToggles has to run before SetupDepositsSlots and
 * SetupCreateDepositButton, because both read _depositViews, which the toggle setup fills. The
 * apply button shows a summary, and its combine button sends a CREATE_BANK_DEPOSIT command
 * carrying the picked reward ids.
 */
using Models;
using System;
using System.Collections.Generic;
using Core;
using UnityEngine;

namespace Core.Controllers
{
public class BankController 
{
    private readonly BankPanelView _bankPanelView;
    private readonly CoroutineManager _coroutineRunner;
    private DepositPanel _depositPanel;

    private TimeCounter _nextReward = new TimeCounter();

    /// <summary>
    /// Filled by SetToggleRealization with one view per variant. SetupDepositsSlots indexes it by
    /// every enum value, so a variant with no registered view throws KeyNotFoundException there.
    /// </summary>
    private Dictionary<DepositVariants, DepositView> _depositViews = new Dictionary<DepositVariants, DepositView>();
    /// <summary>
    /// Holds the user's picks per variant; a missing key means nothing has been picked for that
    /// variant yet. SetupRewardsSlots replaces it with an empty map, so rebuilding the reward list
    /// drops all picks.
    /// </summary>
    private Dictionary<DepositVariants, BankDepositModel> _depositData = new Dictionary<DepositVariants, BankDepositModel>();

    private Coroutine _rewardCoroutine;

    /// <summary>
    /// Guards the first-time default selection, so later calls to SetupDepositToggles keep
    /// whichever variant view is open.
    /// </summary>
    private bool _togglesSetupped;

    public BankController(BankPanelView bankPanelView, CoroutineManager coroutineManager)
    {
        _bankPanelView = bankPanelView;
        _coroutineRunner = coroutineManager;
        _depositPanel = _bankPanelView.DepositPanel;
    }

    public void SetUp()
    {
        // Each toggle's button index is passed to the OnPanelActivate callback, which shows or
        // hides Panels at that index.
        new PanelButtonsSetUpper(_bankPanelView.PanelButtons.Toggles).SetUpPanelButtons(OnPanelActivate());
    }
    
    private Action<int, bool> OnPanelActivate()
    {
        return (int button, bool activate) =>
        {
            _bankPanelView.Panels[button].SetActive(activate);
        };
    }

    public void SetUpButtonDependencies()
    {
        // Clearing the delegate before adding keeps repeated setup calls from stacking handlers,
        // so one press closes the panel once.
        _bankPanelView.CloseButton.OnButtonPressed = null;
        _bankPanelView.CloseButton.OnButtonPressed += () =>
        {
            _bankPanelView.AllRewardsView.gameObject.SetActive(false);
            _bankPanelView.gameObject.SetActive(false);
        };
    }

    public void SetupDepositNFTInfo(BankModel bankModel, Sprite nftSprite)
    {
        // An nft_lvl of -1 means no NFT. Any other value indexes GameConstants.Rarities, so it
        // must lie within that array.
        _depositPanel.NftBonusText.text = "NFT bonus:<b> " + (bankModel.nft_lvl == -1 ? " none" : GameConstants.Rarities[bankModel.nft_lvl]);
        _depositPanel.BaseTax.text = $"Base tax:<b> {bankModel.base_tax}%";
        _depositPanel.MinTax.text = $"Minimum tax:<b> {bankModel.min_tax_0}%";
        _depositPanel.DaysToMinTax.text = $"Days to min tax:<b> {bankModel.days_min_tax}";
        _depositPanel.NftImage.sprite = nftSprite;

        _bankPanelView.AllRewardsView.NftGradeText.text = "NFT bonus:<b> " + (bankModel.nft_lvl == -1 ? " none" : GameConstants.Rarities[bankModel.nft_lvl]);
        _bankPanelView.AllRewardsView.BaseTaxText.text = $"Base tax:<b> {bankModel.base_tax}%";
        _bankPanelView.AllRewardsView.MinimumTaxText.text = $"Minimum tax:<b> {bankModel.min_tax_0}%";
        _bankPanelView.AllRewardsView.DaysToMinTaxText.text = $"Days to min tax:<b> {bankModel.days_min_tax}";
        _bankPanelView.AllRewardsView.NftImage.sprite = nftSprite;
    }

    public void SetupDepositToggles(BankRewardModel[] bankRewards)
    {
        // Listeners are rewired on every call because their closures capture the bankRewards
        // passed here.
        SetToggleRealization(_depositPanel.FastDeposit, _depositPanel, bankRewards);
        SetToggleRealization(_depositPanel.MiddleDeposit, _depositPanel, bankRewards);
        SetToggleRealization(_depositPanel.LongDeposit, _depositPanel, bankRewards);

        if (!_togglesSetupped)
        {
            // Only on the first call: hide all three views and open FAST with its reward and apply
            // buttons, as if the fast toggle had been chosen.
            CloseDepositView(new[] { _depositPanel.FastDeposit, _depositPanel.MiddleDeposit, _depositPanel.LongDeposit });
            _depositPanel.FastDeposit.gameObject.SetActive(true);
            SetupRewardsButton(DepositVariants.FAST, bankRewards);
            SetupApplyButton(DepositVariants.FAST);
            _togglesSetupped = true;
        }

    }
    
    private void SetToggleRealization(DepositView depositView, DepositPanel depositPanel, BankRewardModel[] bankRewards)
    {
        // The first view registered for a variant is kept. Later calls rewire its listener but
        // never replace the map entry.
        if (!_depositViews.ContainsKey(depositView.DepositVariant))
        {
            _depositViews.Add(depositView.DepositVariant, depositView);
        }

        // Removing the old listeners drops closures over stale bankRewards and keeps the handler
        // from firing twice.
        depositView.DepositToggle.onValueChanged.RemoveAllListeners();
        depositView.DepositToggle.onValueChanged.AddListener((bool active) =>
        {
            // The handler doesn't read active: any value change hides all three views, shows this
            // one and rebinds the reward and apply buttons to this variant.
            CloseDepositView(new[] { depositPanel.FastDeposit, depositPanel.MiddleDeposit, depositPanel.LongDeposit });
            depositView.gameObject.SetActive(true);
            SetupRewardsButton(depositView.DepositVariant, bankRewards);
            SetupApplyButton(depositView.DepositVariant);
        });
    }

    private void CloseDepositView(DepositView[] deposits)
    {
        for (int i = 0; i < deposits.Length; i++)
        {
            deposits[i].gameObject.SetActive(false);
        }
    }

    public void SetupDepositsSlots(BankDepositModel[] deposit)
    {
        foreach (DepositVariants variants in Enum.GetValues(typeof(DepositVariants)))
        {
            // Every variant's slot array is sized to the total deposit count, and slots of other
            // types are hidden, so slot i always belongs to deposit[i]. Example: deposits [FAST,
            // LONG] give each view two slots; the FAST view shows slot 0 and hides slot 1.
            CreateDeposits(_depositViews[variants], deposit.Length);
            // The no-transactions message shows when the variant has no deposit of its type.
            _depositViews[variants].NoTransactions.SetActive(!Array.Exists(deposit, d => d.type == variants));
            for (int i = 0; i < deposit.Length; i++)
            {
                if (deposit[i].type == variants)
                {
                    SetupDeposit(_depositViews[variants].DepositSlots[i], deposit[i]);
                }
                else
                    _depositViews[variants].DepositSlots[i].gameObject.SetActive(false);
            }
        }
    }

    public void SetupWithdrawSlots(BankRewardModel[] bankRewards, List<BankRewardModel> transactions)
    {
        
    }

    public void SetupRewardsSlots(BankRewardModel[] bankRewards)
    {

        CreateRewards(_bankPanelView.AllRewardsView, bankRewards.Length);
        _bankPanelView.AllRewardsView.NoTransactionText.SetActive(false);
        for (int i = 0; i < _bankPanelView.AllRewardsView.RewardSlots.Length; i++)
        {
            // Slots and rewards must be the same length here; CreateRewards resizes the slot array
            // to the reward count just before.
            SetupReward(_bankPanelView.AllRewardsView.RewardSlots[i], bankRewards[i]);
        }

        // The shown total is reset to 0 and the picks are cleared, matching the slots SetupReward
        // has just unselected.
        _bankPanelView.AllRewardsView.PiastrsAmount.text = $"0";
        _depositData = new Dictionary<DepositVariants, BankDepositModel>();
    }

    public void CreateRewards(AllRewardsView allRewardsView, int rewardsAmount)
    {
        int length = allRewardsView.RewardSlots.Length;
        // Shrinking destroys the slots cut off the array; growing makes new instances only for the
        // added places.
        for (int i = rewardsAmount; i < length; i++)
        {
            UnityEngine.Object.Destroy(allRewardsView.RewardSlots[i].gameObject);
        }
        Array.Resize(ref allRewardsView.RewardSlots, rewardsAmount);
        // Array.Resize leaves the added places null, and this loop fills them. Example: with 3
        // slots and 5 rewards the array grows to 5 and places 3 and 4 get new prefab instances
        // under RewardsParent. With 5 slots and 3 rewards, slots 3 and 4 are destroyed and this
        // loop doesn't run.
        for (int i = 0; i < rewardsAmount - length; i++)
        {
            allRewardsView.RewardSlots[length + i] = UnityEngine.Object.Instantiate(allRewardsView.RewardSlotPrefab, allRewardsView.RewardsParent);
        }
    }

    private void CreateDeposits(DepositView depositView, int depositsAmount)
    {
        // Uses the same shrink-or-grow scheme as CreateRewards, applied to one variant's deposit
        // slots under SlotsRoot.
        int length = depositView.DepositSlots.Length;
        for (int i = depositsAmount; i < length; i++)
        {
            UnityEngine.Object.Destroy(depositView.DepositSlots[i].gameObject);
        }
        Array.Resize(ref depositView.DepositSlots, depositsAmount);
        for (int i = 0; i < depositsAmount - length; i++)
        {
            depositView.DepositSlots[length + i] = UnityEngine.Object.Instantiate(depositView.DepositSlotPrefab, depositView.SlotsRoot);
        }
    }

    private void SetupDeposit(ABankSlotView slot, BankDepositModel model)
    {
        slot.gameObject.SetActive(true);
        // The deposit's transactions are summed in a map of their own and the user's picks are put
        // back after, so a deposit setup never changes the picks.
        Dictionary<DepositVariants, BankDepositModel> picks = _depositData;
        _depositData = new Dictionary<DepositVariants, BankDepositModel>();
        for (int i = 0; i < model.transactions.Count; i++)
        {
            // Passing false adds each transaction, and duplicates are skipped by
            // SwitchTransaction's Contains check, so a repeated transaction counts once in the
            // total.
            SwitchTransaction(false ,model.type, model.transactions[i]);
        }
        slot.DateText.text = model.date_created.ToShortDateString();
        // The amount shown is this deposit's total.
        slot.PiastrsText.text = $"{GetDepositPiastrsAmount(model.type)}";
        _depositData = picks;
        slot.TaxText.text = model.tax.ToString();
        slot.DaysText.text = model.remaining_days + " day";
    }
    
    /// <summary>
    /// A null model hides its slot. Otherwise the slot is shown unselected, with its button reading
    /// "Add".
    /// </summary>
    private void SetupReward(BankCombineSlot slot, BankRewardModel model)
    {
        if (model == null)
        {
            slot.gameObject.SetActive(false);
            return;
        }
        slot.gameObject.SetActive(true);
        slot.DateText.text = model.DateTime.ToShortDateString();
        slot.PiastrsText.text = model.Piastrs.ToString();
        slot.TaxText.text = model.tax.ToString();
        slot.DaysText.text = model.DaysTax + " day";
        slot.SlotSelected = false;
        SetCombineButtonView(slot.SlotSelected, slot);
    }

    /// <summary>
    /// Reads models[i] for each slot, so models needs at least as many entries as RewardSlots. A
    /// null model hides that slot and returns, leaving the slots after it as they were.
    /// </summary>
    private void SetupRewardsButton(DepositVariants variant, BankRewardModel[] models)
    {
        _bankPanelView.AllRewardsView.PiastrsAmount.text = $"{GetDepositPiastrsAmount(variant)}";
        for (int i = 0; i < _bankPanelView.AllRewardsView.RewardSlots.Length; i++)
        {
            BankCombineSlot bankCombineSlot = _bankPanelView.AllRewardsView.RewardSlots[i];
            BankRewardModel model = models[i];
            if(model == null)
            {
                bankCombineSlot.gameObject.SetActive(false);
                return;
            }
            bankCombineSlot.gameObject.SetActive(true);
            // The slot shows whether its reward is among this variant's picks.
            bankCombineSlot.SlotSelected = _depositData.ContainsKey(variant) && _depositData[variant].transactions.Contains(model);
            SetCombineButtonView(bankCombineSlot.SlotSelected, bankCombineSlot);
            // Clearing the delegate first keeps one add/remove handler per slot across repeated
            // calls.
            bankCombineSlot.AddButton.OnButtonPressed = null;

            bankCombineSlot.AddButton.OnButtonPressed += () =>
            {
                // The state before the flip picks the action: a selected slot removes its model
                // and an unselected one adds it. Example: pressing an unselected slot adds the
                // model, marks it selected, relabels the button "Remove" and raises the total by
                // model.Piastrs.
                SwitchTransaction(bankCombineSlot.SlotSelected, variant, model);
                bankCombineSlot.SlotSelected = !bankCombineSlot.SlotSelected;
                SetCombineButtonView(bankCombineSlot.SlotSelected, bankCombineSlot);
                _bankPanelView.AllRewardsView.PiastrsAmount.text = $"{GetDepositPiastrsAmount(variant)}";
            };

        }
    }

    /// <summary>
    /// active true removes the model and false adds it if absent. The entry is created on first use
    /// and kept after removals, so a variant whose picks were all removed still has a key with an
    /// empty list.
    /// </summary>
    private void SwitchTransaction(bool active, DepositVariants variant, BankRewardModel model)
    {
        if (!_depositData.ContainsKey(variant))
        {
            _depositData.Add(variant, new BankDepositModel());
        }
        if (active)
        {
            _depositData[variant].transactions.Remove(model);
        }
        else
        {
            if (!_depositData[variant].transactions.Contains(model))
                _depositData[variant].transactions.Add(model);
        }
    }

    private void SetCombineButtonView(bool active, BankCombineSlot bankCombineSlot)
    {
        bankCombineSlot.SelectObject.SetActive(active);
        bankCombineSlot.AddButton.Text.text = active ? "Remove" : "Add";
    }

    /// <summary>
    /// Sums Piastrs over the variant's picked transactions.
    /// </summary>
    private float GetDepositPiastrsAmount(DepositVariants variant)
    {
        float piastrsAmount = 0f;

        // A variant with no picks yet has no entry and sums to 0.
        List<BankRewardModel> transactions = _depositData.ContainsKey(variant) ? _depositData[variant].transactions : new List<BankRewardModel>();

        for (int i = 0; i < transactions.Count; i++)
        {
            piastrsAmount += transactions[i].Piastrs;
        }
        return piastrsAmount;
    }

    /// <summary>
    /// The summary shows the summed piastrs and the highest tax and highest DaysTax among the
    /// picks. Example: picks with tax 5 and DaysTax 3 and with tax 8 and DaysTax 1 show "8 %" and
    /// "3 days".
    /// </summary>
    private void SetupApplyButton(DepositVariants variants)
    {
        _bankPanelView.AllRewardsView.ApplyButton.OnButtonPressed = null;
        _bankPanelView.AllRewardsView.ApplyButton.OnButtonPressed += () =>
        {
            _bankPanelView.CombineApplyView.gameObject.SetActive(true);
            int tax = 0;
            float piastrs = GetDepositPiastrsAmount(variants);
            int days = 0;
            // ContainsKey is part of the loop condition, so with no picks the body never runs and
            // both values stay 0.
            for (int i = 0; _depositData.ContainsKey(variants) && i < _depositData[variants].transactions.Count; i++)
            {
                tax = _depositData[variants].transactions[i].tax > tax ? _depositData[variants].transactions[i].tax : tax;
                days = _depositData[variants].transactions[i].DaysTax > days ? _depositData[variants].transactions[i].DaysTax : days;
            }
            
            _bankPanelView.CombineApplyView.TaxAmount.text = tax.ToString() + " %";
            _bankPanelView.CombineApplyView.DaysAmount.text = days.ToString() + " days";
            _bankPanelView.CombineApplyView.PiastrsAmount.text = piastrs.ToString();
            SetupCombineButton(variants);
        };
        
    }

    private void SetupCombineButton(DepositVariants variants)
    {
        _bankPanelView.CombineApplyView.CombineButton.OnButtonPressed = null;
        _bankPanelView.CombineApplyView.CombineButton.OnButtonPressed += () =>
        {
            // With no reward picked for the variant there is no deposit to create.
            if (!_depositData.ContainsKey(variants))
                return;
            // The ids are joined with a trailing space after each one. Example: FAST with ids 12
            // and 15 sends "CREATE_BANK_DEPOSIT FAST 12 15 ".
            string transactions = "";
            for (int i = 0; i < _depositData[variants].transactions.Count; i++)
            {
                transactions +=  _depositData[variants].transactions[i].Id + " ";
            }
            JSCommandSender.SendCommand("CREATE_BANK_DEPOSIT " + variants.ToString() + " " + transactions, false);
        };
    }

    public void SetupCreateDepositButton(BankRewardModel[] bankRewards)
    {
        // Only views already registered in _depositViews get a handler. Pressing one rebuilds the
        // reward list, which clears the picks, then binds the reward buttons to that view's
        // variant.
        foreach (var variant in _depositViews.Values)
        {
            variant.CreateDepositButton.OnButtonPressed = null;
            variant.CreateDepositButton.OnButtonPressed += () => {
                SetupRewardsSlots(bankRewards);
                SetupRewardsButton(variant.DepositVariant, bankRewards);
            };
        }
    }
}
}

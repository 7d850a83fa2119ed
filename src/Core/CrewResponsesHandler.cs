/*
 * Keeps the last slot info and the active and inactive crew lists from replies. When any of them,
 * or the zone, arrives, the profile's crew tab is rebuilt once. Dock, hire-cooldown and new-agent
 * fields update the hire panel, the hire button and the new-hire panel directly. Actions are text
 * commands sent through JSCommandSender, and most of them can be used only while the zone is
 * "dock". _paidHireCost carries the cost confirmed in the hire panel forward to the later reply
 * that names the new agent.
 */
using System.Collections.Generic;
using System.Linq;
using Data;
using Models;
using UnityEngine;

namespace Core
{
    /// <summary>
    /// Drives the crew tab of the profile and the hire panel from server responses.
    /// </summary>
    public class CrewResponsesHandler : IResponsesHandler
    {
        private readonly CoroutineManager _coroutineRunner;
        private readonly IProvideGameData _provideGameData;
        private readonly IAssetProvider _assetProvider;
        private readonly IResourcesStorageProvider _resourcesStorageProvider;

        private readonly CrewPanelView _crewPanel;
        private readonly HirePanelView _hirePanel;
        private readonly HireButtonView _hireButton;
        private readonly AgentView _newHirePanel;
        private readonly PagesCreator _pagesCreator = new PagesCreator();
        private readonly PageSwitcher _pageSwitcher;

        /// <summary>
        /// These start as an empty model and empty arrays, so a rebuild before any crew reply
        /// works: sums over no agents give 0.
        /// </summary>
        private CrewSlotInfoModel _slotInfo = new CrewSlotInfoModel();
        private CrewAgentsModel[] _active = new CrewAgentsModel[0];
        private CrewAgentsModel[] _inactive = new CrewAgentsModel[0];
        /// <summary>
        /// Hire cost remembered at the moment of confirmation, for display once the hired agent
        /// arrives.
        /// </summary>
        private int _paidHireCost;

        public CrewResponsesHandler(CoroutineManager coroutineRunner, IProvideGameData provideGameData,
            IAssetProvider assetProvider, IResourcesStorageProvider resourcesStorageProvider)
        {
            _coroutineRunner = coroutineRunner;
            _provideGameData = provideGameData;
            _assetProvider = assetProvider;
            _resourcesStorageProvider = resourcesStorageProvider;

            // The views come from the asset provider's prefabs through GetComponent, once, in this
            // constructor.
            _crewPanel = _assetProvider.GetAssetPrefab(UIWindowPanelVariants.PLAYER_PROFILE, _resourcesStorageProvider).GetComponent<PlayerProfileView>().CrewPanel;
            _hirePanel = _assetProvider.GetAssetPrefab(ConstantsData.HIRE_PANEL, _resourcesStorageProvider).GetComponent<HirePanelView>();
            _hireButton = _assetProvider.GetAssetPrefab(ConstantsData.HIRE_BUTTON, _resourcesStorageProvider).GetComponent<HireButtonView>();
            _newHirePanel = _assetProvider.GetAssetPrefab(ConstantsData.NEW_HIRE_PANEL, _resourcesStorageProvider).GetComponent<AgentView>();
            _pageSwitcher = new PageSwitcher(_crewPanel.PagesText);
        }

        /// <summary>
        /// Expects requestModel and its responses to be non-null. Fields in later responses of the
        /// same request overwrite earlier ones.
        /// </summary>
        public void SolveResponses(RequestModel requestModel)
        {
            bool crewChanged = false;

            foreach (ResponseModel response in requestModel.responses)
            {
                if (response.slot_info != null)
                    _slotInfo = response.slot_info;
                if (response.active != null)
                    _active = response.active;
                if (response.inactive != null)
                    _inactive = response.inactive;
                // A zone alone triggers a rebuild, because whether the buttons work depends on
                // being in the dock.
                crewChanged |= response.slot_info != null || response.active != null || response.inactive != null || response.zone != null;

                if (response.dock != null)
                    SetHireAgent(response.dock);
                if (response.cd_hire != null)
                    SetHireCooldown(response.cd_hire);
                // A new_agent of 0 means no hire. The agent is looked up in the lists as updated
                // so far in this loop, so its crew list must arrive in the same or an earlier
                // response.
                if (response.new_agent != 0)
                    ShowNewAgent(response.new_agent);
            }

            if (crewChanged)
                SetUpCrewPanel();
        }

        private void SetUpCrewPanel()
        {
            bool inDock = _provideGameData.GetGameZone == "dock";
            // Active agents come first, so an index below _active.Length marks an active agent.
            List<CrewAgentsModel> agents = _active.Concat(_inactive).ToList();

            // Shows used | owned. For example, active 4 with activeEmpty 1 shows "3 | 4".
            _crewPanel.EquipedCrewText.text = $"{_slotInfo.active - _slotInfo.activeEmpty} | {_slotInfo.active}";
            _crewPanel.TotalCrewText.text = $"{_slotInfo.total - _slotInfo.totalEmpty} | {_slotInfo.total}";
            // The stats are totals over active agents only; inactive agents add nothing.
            _crewPanel.SetCrewStats(_active.Sum(a => a.hp), _active.Sum(a => a.def), _active.Sum(a => a.acc),
                _active.Sum(a => a.spd), _active.Sum(a => a.man), _active.Sum(a => a.atk));
            _crewPanel.BlockTextObject.SetActive(!inDock);

            _crewPanel.TotalSlotCostText.text = _slotInfo.cost_slot.ToString();
            _crewPanel.ActiveSlotCostText.text = _slotInfo.cost_slot_active.ToString();
            // Slots can be bought only in the dock and only below the server's maximum.
            _crewPanel.BuyTotalSlotButton.SwitchInteraction(inDock && _slotInfo.total < _slotInfo.max_slots);
            _crewPanel.BuyActiveSlotButton.SwitchInteraction(inDock && _slotInfo.active < _slotInfo.max_active_slots);
            // Plain assignment replaces the handler on each rebuild. The lambda reads _slotInfo
            // when pressed, so the cost is current.
            _crewPanel.BuyTotalSlotButton.OnButtonPressed = () => AskToBuySlot(ConstantCommands.BUY_TOTAL_CREW_SLOT, _slotInfo.cost_slot, "a crew slot");
            _crewPanel.BuyActiveSlotButton.OnButtonPressed = () => AskToBuySlot(ConstantCommands.BUY_ACTIVE_CREW_SLOT, _slotInfo.cost_slot_active, "an active crew slot");

            // Every slot gets a card; the agents fill the first ones, active agents first.
            int pageSize = _crewPanel.PagePrefab.GetComponent<CrewPageView>().CardViews.Length;
            // Every owned slot gets a card, even when there are more agents than slots. For
            // example, with 6 cards per page, 8 slots and 3 agents: slots = 8 and pagesAmount =
            // (8+5)/6 = 2. With no slots there is still 1 page.
            int slots = System.Math.Max(_slotInfo.total, agents.Count);
            int pagesAmount = System.Math.Max(1, (slots + pageSize - 1) / pageSize);
            _pagesCreator.CreatePages(_crewPanel.PageViews, _crewPanel.PagePrefab, _crewPanel.transform, pagesAmount);
            _pageSwitcher.SetSwipeButtons(_crewPanel.StatsPanel, _crewPanel.PageViews, _crewPanel.NextPageButton, _crewPanel.PreviousPageButton, pagesAmount);
            _pageSwitcher.SetUpTexts(_pageSwitcher.CurrentPageNumber, pagesAmount);

            // Walks every card on every page view. For example, with pageSize 6, i = 7 is page 1,
            // card 1.
            for (int i = 0; i < _crewPanel.PageViews.Count * pageSize; i++)
            {
                CrewCardView card = _crewPanel.PageViews[i / pageSize].CardViews[i % pageSize];
                // Cards past the slot count are hidden. Cards for slots without an agent stay
                // visible but inactive, and are skipped below.
                card.gameObject.SetActive(i < slots);
                card.SwitchCardActive(i < agents.Count);
                if (i >= agents.Count)
                    continue;

                CrewAgentsModel agent = agents[i];
                bool isActive = i < _active.Length;
                card.SetHeaderText(agent.name);
                // Power is rounded for display; for example, 12.6 shows "+ 13".
                card.SetPowerText("+ " + GetPower(agent).ToString("0"));
                card.SetActiveEnergyView(agent.e, agent.max_e);
                card.SwitchFrameEnable(isActive);
                card.SwitchCardButtonsInteraction(inDock);
                // agent and isActive are declared inside the loop, so each card's buttons act on
                // their own agent.
                card.SetEquipButtonAction(() => EquipAgent(agent, isActive));
                card.SetFrameButtonAction(() => ShowAgentStats(agent, isActive, inDock), _crewPanel.StatsPanel);
                // The sprite arrives asynchronously, possibly after the loop has finished.
                SetAgentSprite(agent, sprite => card.SetCardSprite(agent.img, sprite));
            }
        }

        /// <summary>
        /// An active agent is unequipped. An inactive one is equipped only if an active slot is
        /// free; otherwise the player is offered an active slot. The slot state is read when the
        /// button is pressed.
        /// </summary>
        private void EquipAgent(CrewAgentsModel agent, bool isActive)
        {
            if (isActive)
                JSCommandSender.SendCommand(ConstantCommands.AGENT_UNEQ + " " + agent.id);
            else if (_slotInfo.activeEmpty > 0)
                JSCommandSender.SendCommand(ConstantCommands.AGENT_EQ + " " + agent.id);
            else
                AskToBuySlot(ConstantCommands.BUY_ACTIVE_CREW_SLOT, _slotInfo.cost_slot_active, "an active crew slot");
        }

        private void ShowAgentStats(CrewAgentsModel agent, bool isActive, bool inDock)
        {
            CrewStatsPanelView stats = _crewPanel.CrewStatsPanelView;
            stats.SetName(agent.name);
            stats.SetStats(agent.hp, agent.def, agent.acc, agent.spd, agent.man, (int)System.Math.Round(GetPower(agent)), agent.atk);
            stats.ChangeStatsColor(isActive);
            stats.SwitchPanelEnable(isActive);
            stats.SetEnergyView(agent.e, agent.max_e);
            stats.SwitchCardButtonsInteraction(inDock, inDock);
            stats.SetEquipButtonAction(() => EquipAgent(agent, isActive));
            // The confirmation closes both the kick view and the stats panel after sending. The
            // crew lists change only when the server replies.
            stats.SetKickButton(() =>
            {
                _crewPanel.KickView.gameObject.SetActive(true);
                _crewPanel.KickView.SetKickText($"Kick {agent.name} out of the crew?");
                _crewPanel.KickView.SetConfirmButton(() =>
                {
                    JSCommandSender.SendCommand(ConstantCommands.AGENT_KICK + " " + agent.id);
                    _crewPanel.KickView.gameObject.SetActive(false);
                    _crewPanel.StatsPanel.SetActive(false);
                });
            });
            SetAgentSprite(agent, stats.SetImage);
        }

        /// <summary>
        /// The first argument to ShowPanel says whether the player's piastres cover the cost; the
        /// confirm button only sends the command and closes the panel.
        /// </summary>
        private void AskToBuySlot(string command, int cost, string slotName)
        {
            AttentionPanelView attention = _crewPanel.AttentionPanelView;
            attention.gameObject.SetActive(true);
            attention.SetQuestionText($"Buy {slotName} for {cost}?");
            attention.ShowPanel(_provideGameData.GetPiastrs >= cost, "Not enough gold");
            attention.SetConfirmButtonAction(() =>
            {
                JSCommandSender.SendCommand(command);
                attention.gameObject.SetActive(false);
            });
        }

        /// <summary>
        /// Fills the hire panel and the hire button's image from the dock's offered agent. The hire
        /// action checks conditions in order: no free slot opens the buy-slot alert, too few
        /// piastres opens the shop link, and otherwise the cost confirmation opens.
        /// </summary>
        private void SetHireAgent(CrewAgentsModel agent)
        {
            AgentPanelView panel = _hirePanel.HirePanel;
            SetAgentInfo(panel, agent);
            SetAgentSprite(agent, sprite =>
            {
                panel.SetImage(sprite);
                _hireButton.SetAgentImage(sprite);
            });

            panel.SetHireAction(() =>
            {
                if (_slotInfo.totalEmpty == 0)
                {
                    // No free slot: the alert offers to buy one.
                    _hirePanel.AlertPanel.gameObject.SetActive(true);
                    _hirePanel.AlertPanel.AlertText.text = "There is no free crew slot.";
                    _hirePanel.AlertPanel.SetBuyButtonText(_slotInfo.cost_slot.ToString());
                    // Buying is offered only below max_slots. The piastres check below runs when
                    // the button is pressed.
                    _hirePanel.AlertPanel.SwitchBuyButton(_slotInfo.total < _slotInfo.max_slots);
                    _hirePanel.AlertPanel.SetBuyButtonAction(() =>
                    {
                        if (_provideGameData.GetPiastrs < _slotInfo.cost_slot)
                        {
                            _hirePanel.ShopLink.gameObject.SetActive(true);
                            return;
                        }
                        JSCommandSender.SendCommand(ConstantCommands.BUY_TOTAL_CREW_SLOT);
                        _hirePanel.AlertPanel.gameObject.SetActive(false);
                    });
                }
                else if (_provideGameData.GetPiastrs < agent.hire_cost)
                {
                    _hirePanel.ShopLink.gameObject.SetActive(true);
                }
                else
                {
                    _hirePanel.ConfirmPanel.SetActive(true);
                    _hirePanel.ConfirmCostText.text = agent.hire_cost.ToString();
                    _hirePanel.ConfirmButton.OnButtonPressed = () =>
                    {
                        // Stored before sending, because the reply naming the new agent carries no
                        // hire cost.
                        _paidHireCost = agent.hire_cost;
                        JSCommandSender.SendCommand(ConstantCommands.AGENT_HIRE + " " + agent.id);
                        _hirePanel.ConfirmPanel.SetActive(false);
                    };
                }
            });

            // A reroll on cooldown shows the time left and disables the button.
            CrewMemberCooldownModel cd = agent.cd_reroll ?? new CrewMemberCooldownModel();
            // A missing cooldown is replaced by a fresh model, and IsOver decides from its fields.
            bool canReroll = IsOver(cd);
            panel.RerollText.text = canReroll ? agent.cost_reroll.ToString() : GetTimeText(cd);
            // A null action while on cooldown, so the reroll button does nothing until the panel
            // is refilled.
            panel.SetRerollAction(!canReroll ? null : () =>
            {
                if (_provideGameData.GetPiastrs < agent.cost_reroll)
                    _hirePanel.ShopLink.gameObject.SetActive(true);
                else
                    JSCommandSender.SendCommand(ConstantCommands.REROLL_CREW + " " + agent.id);
            });
        }

        private void SetHireCooldown(CrewMemberCooldownModel cd)
        {
            // The button is enabled only when the cooldown reads 0 days, 0 hours and 0 minutes;
            // the time text is shown either way.
            _hireButton.SwitchHireEnable(IsOver(cd));
            _hireButton.SetHireCDText(GetTimeText(cd));
        }

        private void ShowNewAgent(int agentId)
        {
            CrewAgentsModel agent = _active.Concat(_inactive).FirstOrDefault(a => a.id == agentId);
            if (agent == null)
                return;

            _hirePanel.HirePanel.gameObject.SetActive(false);
            _hirePanel.HireResultPanel.SetActive(true);
            _newHirePanel.gameObject.SetActive(true);
            // The crew lists carry no hire_cost; the cost shown is the one confirmed.
            agent.hire_cost = _paidHireCost;
            SetAgentInfo(_newHirePanel, agent);
            SetAgentSprite(agent, _newHirePanel.SetImage);
        }

        private static void SetAgentInfo(AgentView view, CrewAgentsModel agent) =>
            view.SetAgentTextInfo(agent.hp, agent.def, agent.man, agent.acc, agent.spd, (float)System.Math.Round(GetPower(agent)), agent.hire_cost,
                "", $"{agent.e}/{agent.max_e}", agent.name, agent.atk);

        private static float GetPower(CrewAgentsModel agent) =>
            PowerCalculator.GetPower(agent.hp, agent.def, agent.atk, agent.acc, agent.man, agent.spd);

        /// <summary>
        /// Only days, hours and minutes are compared, so the cooldown counts as over once all three
        /// are 0.
        /// </summary>
        private static bool IsOver(CrewMemberCooldownModel cd) => cd.d == 0 && cd.h == 0 && cd.m == 0;

        /// <summary>
        /// For example, d=1, h=5, m=7 gives "1d 05:07".
        /// </summary>
        private static string GetTimeText(CrewMemberCooldownModel cd) => $"{cd.d}d {cd.h:00}:{cd.m:00}";

        /// <summary>
        /// Portraits are downloaded once per image path and kept in the storage's captain sprites.
        /// </summary>
        private async void SetAgentSprite(CrewAgentsModel agent, System.Action<Sprite> setSprite)
        {
            ISpriteResource sprites = _resourcesStorageProvider.GetResourcesStorage.SpritesResource.Capitans;
            // With no image path the callback never runs, so the view keeps whatever sprite it
            // had.
            if (string.IsNullOrEmpty(agent.img))
                return;
            // Downloads only when the image path has no stored sprite. Later agents with the same
            // path reuse it without a request.
            if (sprites.GetSprites(agent.img) == null)
                sprites.LoadSprite(agent.img, await new WebSpritesLoader(_coroutineRunner).DownloadSprite(_provideGameData.GetGameURL + agent.img, agent.name));
            setSprite(sprites.GetSprites(agent.img));
        }
    }
}

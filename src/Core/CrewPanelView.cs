/*
 * Gathers the crew panel's texts, buttons, sub-panels and page prefab behind properties, and keeps
 * a list of crew pages that other code creates and stores. SetCrewStats writes the six bonus
 * totals as plain numbers. The page list, the next and previous page buttons and the pages text
 * are exposed separately, so paging is driven from outside. The slot-buy buttons and their cost
 * texts are likewise left to outside code.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class CrewPanelView : MonoBehaviour
    {
        [SerializeField] private TMP_Text _equipedCrewText;
        [SerializeField] private TMP_Text _totalCrewText;
        [SerializeField] private TMP_Text _capitanNFTAmountText;
        [SerializeField] private TMP_Text _hpBounsText;
        [SerializeField] private TMP_Text _defBounsText;
        [SerializeField] private TMP_Text _accurancyBounsText;
        [SerializeField] private TMP_Text _speedBounsText;
        [SerializeField] private TMP_Text _mobilityBounsText;
        [SerializeField] private TMP_Text _attackBounsText;
        [SerializeField] private TMP_Text _pagesText;
        [SerializeField] private ButtonView _nextPageButton;
        [SerializeField] private ButtonView _previousPageButton;
        [SerializeField] private CrewPageView _pagePrefab;
        [SerializeField] private GameObject _statsPanel;
        [SerializeField] private CrewStatsPanelView _crewStatsPanelView;
        [SerializeField] private AgentKickView _kickView;
        [SerializeField] private GameObject _blockTextObject;
        [SerializeField] private TMPTextButtonView _buyActiveSlotButton;
        [SerializeField] private TMPTextButtonView _buyTotalSlotButton;
        [SerializeField] private TMP_Text _totalSlotCostText;
        [SerializeField] private TMP_Text _activeSlotCostText;
        [SerializeField] private AttentionPanelView _attentionPanelView;

        public TMP_Text EquipedCrewText => _equipedCrewText;
        public TMP_Text TotalCrewText => _totalCrewText;
        /// <summary>
        /// This is the one settable property; callers can swap the whole list, not only add to it.
        /// </summary>
        public List<CrewPageView> PageViews { get => _pageViews; set => _pageViews = value; }
        /// <summary>
        /// Returns the prefab's GameObject rather than its CrewPageView, so callers get a plain
        /// object to instantiate.
        /// </summary>
        public GameObject PagePrefab => _pagePrefab.gameObject;
        public TMP_Text PagesText => _pagesText;
        public GameObject StatsPanel => _statsPanel;
        public ButtonView NextPageButton => _nextPageButton;
        public ButtonView PreviousPageButton => _previousPageButton;
        public TMP_Text CapitanNFTAmountText => _capitanNFTAmountText;
        public CrewStatsPanelView CrewStatsPanelView => _crewStatsPanelView;
        public AgentKickView KickView => _kickView;
        public GameObject BlockTextObject => _blockTextObject;
        public TMPTextButtonView BuyActiveSlotButton => _buyActiveSlotButton;
        public TMPTextButtonView BuyTotalSlotButton => _buyTotalSlotButton;
        public TMP_Text TotalSlotCostText => _totalSlotCostText;
        public TMP_Text ActiveSlotCostText => _activeSlotCostText;
        public AttentionPanelView AttentionPanelView => _attentionPanelView;

        /// <summary>
        /// Starts as an empty list, so PageViews is not null unless a caller sets it to null.
        /// </summary>
        private List<CrewPageView> _pageViews = new List<CrewPageView>();

        /// <summary>
        /// Parameters go in the order hp, def, acc, speed, mob, atk, and each is written with plain
        /// ToString and no sign: 5 shows "5", 0 shows "0".
        /// </summary>
        public void SetCrewStats(int hp, int def, int acc, int speed, int mob, int atk)
        {
            _hpBounsText.text = hp.ToString();
            _defBounsText.text = def.ToString();
            _accurancyBounsText.text = acc.ToString();
            _speedBounsText.text = speed.ToString();
            _mobilityBounsText.text = mob.ToString();
            _attackBounsText.text = atk.ToString();
        }
    }
}

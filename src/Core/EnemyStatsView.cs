/*
 * Exposes text fields for an enemy's name and seven stats, and shows or hides itself whenever
 * PanelsCloser raises OnClosePanelClick. Start stores the lambda it subscribes in
 * _onClosePanelClick, so OnDestroy can unsubscribe that same delegate instance.
 */
using System;
using TMPro;
using UnityEngine;

namespace Core
{
    public class EnemyStatsView : MonoBehaviour
    {
        [SerializeField] private TMP_Text nameText;
        [SerializeField] private TMP_Text hpText;
        [SerializeField] private TMP_Text defText;
        [SerializeField] private TMP_Text powerText;
        [SerializeField] private TMP_Text attackText;
        [SerializeField] private TMP_Text speedText;
        [SerializeField] private TMP_Text mobilityText;
        [SerializeField] private TMP_Text accuracyText;

        public TMP_Text NameText => nameText;
        public TMP_Text HpText => hpText;
        public TMP_Text DefText => defText;
        public TMP_Text PowerText => powerText;
        public TMP_Text AttackText => attackText;
        public TMP_Text SpeedText => speedText;
        public TMP_Text MobilityText => mobilityText;
        public TMP_Text AccuracyText => accuracyText;

        /// <summary>
        /// Holds the exact delegate added in Start; removing a freshly written lambda would not
        /// match it and would leave the destroyed view subscribed.
        /// </summary>
        private Action<bool> _onClosePanelClick;

        private void Start()
        {
            // The view follows the signal until it is destroyed: it hides on false and shows on
            // true.
            PanelsCloser.OnClosePanelClick += _onClosePanelClick = (open) => gameObject.SetActive(open);
        }

        private void OnDestroy()
        {
            PanelsCloser.OnClosePanelClick -= _onClosePanelClick;
        }
    }
}

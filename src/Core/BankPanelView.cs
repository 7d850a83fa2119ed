/*
 * Root view of the bank window, giving out inspector-set references to the close button, the
 * deposit, claim and buy-doubloons panels, the rewards and combine-apply views and the panel
 * buttons.
 */
using UnityEngine;

namespace Core
{
    public class BankPanelView : MonoBehaviour
    {
        public ButtonView CloseButton
        {
            get { return closeButton; }
        }

        public DepositPanel DepositPanel
        {
            get { return depositPanel; }
        }

        public ClaimPanel ClaimPanel
        {
            get { return claimPanel; }
        }
        
        public PanelButtons PanelButtons
        {
            get { return _panelButtons; }
        }
        
        public BuyDoubloonssView BuyDoubloonsPanel
        {
            get { return buyDoubloonsPanel; }
        }

        public AllRewardsView AllRewardsView
        {
            get { return _allRewardsView; }
        }

        public GameObject[] Panels
        {
            // Each read allocates a new array of three objects in the order claim, deposit, buy
            // doubloons. The rewards and combine-apply views are not part of it.
            get { return new[] {claimPanel.gameObject, depositPanel.gameObject, buyDoubloonsPanel.gameObject}; }
        }

        public CombineApplyView CombineApplyView
        {
            get { return _combineApplyView; }
        }
        
        [SerializeField] private ButtonView closeButton;
        [SerializeField] private DepositPanel depositPanel;
        [SerializeField] private ClaimPanel claimPanel;
        [SerializeField] private AllRewardsView _allRewardsView;
        [SerializeField] private BuyDoubloonssView buyDoubloonsPanel;
        [SerializeField] private CombineApplyView _combineApplyView;
        [SerializeField] private PanelButtons _panelButtons;
    }
}

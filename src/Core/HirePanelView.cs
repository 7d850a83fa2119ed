/*
 * Exposes the hire screen's parts: the agent panel, the result and confirm panels, an alert view,
 * a confirm button with its cost text and an OpenDoubloonShopLink. All come from the inspector and
 * are read-only; the class holds no state of its own.
 */
using UnityEngine;

namespace Core
{
    public class HirePanelView : MonoBehaviour
    {
        [SerializeField] private AgentPanelView _hirePanel;
        [SerializeField] private GameObject _hireResultPanel;
        [SerializeField] private GameObject _confirmPanel;
        [SerializeField] private CrewHireAlertView _alertPanel;
        [SerializeField] private SwitchButton _confirmButton;
        [SerializeField] private TMPro.TMP_Text _confirmCostText;
        [SerializeField] private OpenDoubloonShopLink _shopLink;
        public AgentPanelView HirePanel => _hirePanel;
        public GameObject HireResultPanel => _hireResultPanel;
        public GameObject ConfirmPanel => _confirmPanel;
        public CrewHireAlertView AlertPanel => _alertPanel;
        public SwitchButton ConfirmButton => _confirmButton;
        public TMPro.TMP_Text ConfirmCostText => _confirmCostText;
        public OpenDoubloonShopLink ShopLink => _shopLink;
    }
}

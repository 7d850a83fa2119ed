/*
 * An inventory slot that shows an info panel while the pointer is held on it. The panel hides on
 * enable and on click; pointer down shows it only when the slot is Active and showInfo is on, and
 * pointer up hides it under the same test. The referenced texts, images, activation button and
 * amount view are exposed for other code to fill.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

namespace Core
{
    public class InventorySlotView : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        [SerializeField] private RectTransform _infoPanel;
        [SerializeField] private GameObject blockImage;
        [SerializeField] private TMP_Text artifactNameText;
        [SerializeField] private TMP_Text descriptionText;
        [SerializeField] private ArtifactRequestButtonView activationButton;
        [SerializeField] private Image artifactImage;
        [SerializeField] private Image artifactInfoImage;
        [SerializeField] private AmountView _amountView;
        /// <summary>
        /// Inspector switch; when false, pressing the slot never opens the panel.
        /// </summary>
        [SerializeField] private bool showInfo = true;
        private TextPanelSizeChanger _sizeChanger = new TextPanelSizeChanger();
        private bool _active;

        public GameObject InfoPanel => _infoPanel.gameObject;
        public TMP_Text ArtifactNameText => artifactNameText;
        public TMP_Text DescriptionText => descriptionText;
        public ArtifactRequestButtonView ActivationButton => activationButton;
        public Image ArtifactImage => artifactImage;
        public bool Active { get { return _active; } set { _active = value; } }
        public Image ArtifactInfoImage => artifactInfoImage;
        public GameObject BlockImage => blockImage;
        public AmountView AmountView => _amountView;

        private void OnEnable()
        {
            InfoPanel.SetActive(false);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            InfoPanel.SetActive(false);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (_active && showInfo)
            {
                // Moving the slot to the last sibling draws it above its siblings, so later slots
                // do not cover its info panel.
                transform.SetAsLastSibling();
                InfoPanel.SetActive(true);
                // Runs after the panel is activated and takes the description text as input for
                // the panel's size.
                _sizeChanger.ChangeSize(_infoPanel, descriptionText);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (_active && showInfo)
            {
                InfoPanel.SetActive(false);
            }
        }
    }
}

/*
 * Artifact request button that, when bound, takes the artifact request variant from the provider,
 * stamps it with this button's position, id and view, and keeps it as its request button. Outside
 * the inventory, hovering marks the button pressed and highlights it, and leaving or re-enabling
 * resets it. Inside the inventory, the base hover rules apply instead.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Core
{
    public class ArtifactRequestButtonView : ARequestButtonView
    {
        public int Position { set { _position = value; } }
        public int Id { set { _id = value; } }

        [SerializeField] private GameObject infoPanel;
        
        private int _position;
        private int _id;
        private bool _selected;

        [SerializeField] private bool _inInventory;

        public override void SetButton(IProvideRequestButtonRealisation provideRequestButtonRealisation)
        {
            // Position and Id are write-only and copied into the request only here, so they must
            // be set before SetButton is called.
            AArtifactRequest artifactRequest = provideRequestButtonRealisation.GetArtifactRequesButtonVariant;
            artifactRequest.Pos = _position;
            artifactRequest.Id = _id;
            artifactRequest.AButtonView = this;
            _aRequestButton = artifactRequest;
            base.SetButton(provideRequestButtonRealisation);
        }

        public override void OnPointerEnter(PointerEventData eventData)
        {
            if (_inInventory)
            {
                base.OnPointerEnter(eventData);                
                return;
            }
            // _pressed is set before the check, so the highlight depends only on highlight and
            // interactability, unlike the base rule that skips pressed buttons.
            _pressed = true;
            if (highlight && _pressed && Button.interactable)
            {
                _buttonViewChanger.ChangeView(this, true);
            }
        }

        public override void OnPointerExit(PointerEventData eventData)
        {
            if (_inInventory)
            {
                base.OnPointerExit(eventData);
                return;
            }
            _buttonViewChanger.ChangeView(this, false);
            _pressed = false;
        }

        void OnEnable()
        {
            // Resets the hover state on every enable, so a button hidden while hovered does not
            // return highlighted.
            _buttonViewChanger.ChangeView(this, false);
            _pressed = false;
        }
    }
}

/*
 * Drives one crew card: its image, name, power and morale texts, frame look, and equip and frame
 * buttons. SwitchCardActive swaps between the card's contents and an empty placeholder.
 * SetActiveEnergyView shows an out-of-morale state at zero energy. The button setters replace any
 * earlier handler, so each button runs only the last action given. Colours are turned from hex
 * strings by the shared _colorConvertor.
 */
using System;
using TMPro;
using Unity.VectorGraphics;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class CrewCardView : MonoBehaviour, ICardView
    {
        [SerializeField] private Image _crewImage;
        [SerializeField] private SVGImage _frameImage;
        [SerializeField] private Sprite _activeFrameSprite;
        [SerializeField] private Sprite _unActiveFrameSprite;

        [SerializeField] private TMP_Text _crewNameText;
        [SerializeField] private TMP_Text _energyText;
        [SerializeField] private TMP_Text _powerText;

        [SerializeField] private TMPTextButtonView _equipButton;
        [SerializeField] private SwitchButton _frameButton;

        [SerializeField] private GameObject _cardElementsHolder;
        [SerializeField] private GameObject _emptyObject;

        [SerializeField] private GameObject _outOfEnergyTextObject;

        public void SwitchCardActive(bool active)
        {
            // Active shows the contents, hides the placeholder and lets the frame button respond;
            // inactive does the reverse.
            _cardElementsHolder.SetActive(active);
            _emptyObject.SetActive(!active);
            _frameButton.SwitchInteraction(active);
        }

        public void SwitchFrameEnable(bool enable)
        {
            // Sets the frame sprite and the equip label together, so an equipped card reads "Un
            // equip".
            _frameImage.sprite = enable ? _activeFrameSprite : _unActiveFrameSprite;
            _equipButton.Text.text = enable ? "Un equip" : "Equip";
        }

        public void SetCardSprite(string link, Sprite sprite)
        {
            _crewImage.sprite = sprite;
        }

        public void SetHeaderText(string header)
        {
            _crewNameText.text = header;
        }

        public void SetPowerText(string power)
        {
            _powerText.text = power;
        }

        public void SetAdditionalText(string additionalText)
        {
            _energyText.text = additionalText;
        }

        public void SetEquipButtonAction(Action action)
        {
            // Clearing the delegate first keeps one handler, so repeated calls never stack
            // actions.
            _equipButton.OnButtonPressed = null;
            // The wrapper uses ?.Invoke, so a null action is harmless when pressed.
            _equipButton.OnButtonPressed += () => { action?.Invoke(); };
        }

        public void SetFrameButtonAction(Action action, GameObject panel)
        {
            // The panel is handed to the frame button along with its action.
            _frameButton.Panel = panel;
            _frameButton.OnButtonPressed = null;
            _frameButton.OnButtonPressed += () => { action?.Invoke(); };
        }

        public void SwitchCardButtonsInteraction(bool canInteract)
        {
            _equipButton.SwitchInteraction(canInteract);
            // A disabled button gets grey text (6B697B), an enabled one gold (EBAB55).
            _equipButton.Text.color = _colorConvertor.GetColorFromString(!canInteract ? "6B697B" : "EBAB55");
        }

        public void SetActiveEnergyView(int energy, int maxEnergy)
        {
            // Zero is the only out-of-morale case. With energy 0 and max 5, the text is
            // "Morale:<b> 0</b>/5!", gold, and the crew image turns grey. With energy 3, it reads
            // "Morale: 3/5" in white.
            _outOfEnergyTextObject.SetActive(energy == 0);
            var energyText = energy == 0
                ? $"Morale:<b> {energy}</b>/{maxEnergy}!"
                : $"Morale: {energy}/{maxEnergy}";
            _energyText.text = energyText;
            _energyText.color = _colorConvertor.GetColorFromString(energy == 0 ? "EBAB55" : "FFFFFF");
            _crewImage.color = _colorConvertor.GetColorFromString(energy > 0 ? "FFFFFF" : "6B697B");
        }

        public bool GetEquipButtonInteraction
        {
            // Reports whether the equip button can currently be clicked.
            get => _equipButton.Button.interactable;
        }

        /// <summary>
        /// A field initializer, so the converter exists before any method runs, even though it is
        /// declared last.
        /// </summary>
        private ColorConvertor _colorConvertor = new ColorConvertor();
    }
}

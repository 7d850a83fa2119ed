/*
 * Fills the detail panel for a single crew agent: its image, name, stat texts, morale, frame look,
 * and equip and kick buttons. SetStats writes each bonus with a leading plus unless it is zero.
 * ChangeStatsColor greys out the stat texts for an inactive agent. SetEnergyView marks zero morale
 * the same way a crew card does. The button setters replace any earlier handler, so each button
 * runs only the last action given.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class CrewStatsPanelView : MonoBehaviour
    {
        [SerializeField] private Image _agentImage;

        [SerializeField] private Image _frameImage;
        [SerializeField] private Sprite _activeSprite;
        [SerializeField] private Sprite _unactiveSprite;

        [SerializeField] private TMP_Text _nameText;
        [SerializeField] private TMP_Text _hpText;
        [SerializeField] private TMP_Text _defText;
        [SerializeField] private TMP_Text _accText;
        [SerializeField] private TMP_Text _spdText;
        [SerializeField] private TMP_Text _mobText;
        [SerializeField] private TMP_Text _atkText;
        [SerializeField] private TMP_Text _powerText;
        [SerializeField] private TMP_Text _energyText;
        
        [SerializeField] private TMPTextButtonView _equipButton;
        [SerializeField] private TMPTextButtonView _kickButton;
        
        [SerializeField] private GameObject _outOfEnergyTextObject;

        /// <summary>
        /// Every stat defaults to 0, and power comes before atk in the parameter list, so
        /// positional callers must follow that order. For example, hp 12 shows "+12", and 0 shows
        /// "0" without a plus.
        /// </summary>
        public void SetStats(int hp = 0, int def = 0, int acc = 0, int spd = 0, int mob = 0, int power = 0, int atk = 0)
        {
            _hpText.text = hp == 0 ? "0" : "+" + hp;
            _defText.text = def == 0 ? "0" : "+" + def;
            _accText.text = acc == 0 ? "0" : "+" + acc;
            _spdText.text = spd == 0 ? "0" : "+" + spd;
            _mobText.text = mob == 0 ? "0" : "+" + mob;
            _atkText.text = atk == 0 ? "0" : "+" + atk;
            _powerText.text = power == 0 ? "0" : "+" + power;
        }
        
        public void ChangeStatsColor(bool active)
        {
            // Active stats are white (FFFFFF) and inactive ones grey (6B697B); the name and morale
            // texts keep their colours.
            _hpText.color = _colorConvertor.GetColorFromString(active ? "FFFFFF" : "6B697B");
            _defText.color = _colorConvertor.GetColorFromString(active ? "FFFFFF" : "6B697B");
            _accText.color = _colorConvertor.GetColorFromString(active ? "FFFFFF" : "6B697B");
            _spdText.color = _colorConvertor.GetColorFromString(active ? "FFFFFF" : "6B697B");
            _mobText.color = _colorConvertor.GetColorFromString(active ? "FFFFFF" : "6B697B");
            _atkText.color = _colorConvertor.GetColorFromString(active ? "FFFFFF" : "6B697B");
            _powerText.color = _colorConvertor.GetColorFromString(active ? "FFFFFF" : "6B697B");
        }

        public void SetName(string name)
        {
            _nameText.text = name;
        }

        public void SetImage(Sprite sprite)
        {
            _agentImage.sprite = sprite;
        }

        public void SwitchPanelEnable(bool enable)
        {
            // Sets the frame sprite and the equip label together, so an equipped agent reads "Un
            // equip".
            _frameImage.sprite = enable ? _activeSprite : _unactiveSprite;
            _equipButton.Text.text = enable ? "Un equip" : "Equip";
        }

        public void SetEquipButtonAction(Action action)
        {
            // The action is subscribed directly, not wrapped as in CrewCardView; clearing first
            // keeps only this one.
            _equipButton.OnButtonPressed = null;
            _equipButton.OnButtonPressed += action;
        }
        
        public void SetKickButton(Action action)
        {
            // Same replace rule as the equip button: only the latest kick action runs.
            _kickButton.OnButtonPressed = null;
            _kickButton.OnButtonPressed += action;
        }

        /// <summary>
        /// canKick defaults to true, so a call that passes only canInteract also makes the kick
        /// button clickable again.
        /// </summary>
        public void SwitchCardButtonsInteraction(bool canInteract, bool canKick = true)
        {
            _equipButton.SwitchInteraction(canInteract);
            // A disabled button gets grey text (6B697B), an enabled one gold (EBAB55); both
            // buttons follow this rule.
            _equipButton.Text.color = _colorConvertor.GetColorFromString(!canInteract ? "6B697B" : "EBAB55");
            _kickButton.SwitchInteraction(canKick);
            _kickButton.Text.color = _colorConvertor.GetColorFromString(!canKick ? "6B697B" : "EBAB55");
        }

        public void SetEnergyView(int energy, int maxEnergy)
        {
            // With energy 0 and max 4, the out-of-morale marker shows, the text reads "Morale:<b>
            // 0</b>/4!" in gold, and the agent image turns grey. Any energy above 0 gives plain
            // white text.
            _outOfEnergyTextObject.SetActive(energy == 0);
            var energyText = energy == 0
                ? $"Morale:<b> {energy}</b>/{maxEnergy}!"
                : $"Morale: {energy}/{maxEnergy}";
            _energyText.text = energyText;
            _energyText.color = _colorConvertor.GetColorFromString(energy == 0 ? "EBAB55" : "FFFFFF");
            _agentImage.color = _colorConvertor.GetColorFromString(energy > 0 ? "FFFFFF" : "6B697B");
        }
        /// <summary>
        /// Initialized with the object, so the colour calls above can use it from the start.
        /// </summary>
        private ColorConvertor _colorConvertor = new ColorConvertor();
    }
}

/*
 * Fills an agent card's stat, cost, level, energy and name texts from the given values and sets
 * its portrait sprite.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class AgentView : MonoBehaviour
    {
        /// <summary>
        /// Inspector switch deciding whether the cost label carries the sprite glyph and Hire
        /// suffix.
        /// </summary>
        [SerializeField] private bool _showHireText = true;
        [SerializeField] private TMP_Text _hpText;
        [SerializeField] private TMP_Text _defText;
        [SerializeField] private TMP_Text _mobText;
        [SerializeField] private TMP_Text _accText;
        [SerializeField] private TMP_Text _speedText;
        [SerializeField] private TMP_Text _attackText;
        [SerializeField] private TMP_Text _powerText;
        [SerializeField] private TMP_Text _costText;
        [SerializeField] private TMP_Text _levelText;
        [SerializeField] private TMP_Text _nameText;
        [SerializeField] private TMP_Text _energyText;
        [SerializeField] private Image _agentImage;

        public void SetAgentTextInfo(int hp, int def, int mob, int acc, int speed, float power,
            int cost, string level, string energy, string name, int atk)
        {
            // Nonzero stats get a leading plus and zero shows bare; for example, hp 5 gives +5 and
            // hp 0 gives 0.
            _hpText.text = hp == 0 ? "0" : "+" + hp.ToString();
            _defText.text = def == 0 ? "0" : "+" + def.ToString();
            _mobText.text = mob == 0 ? "0" : "+" + mob.ToString();
            _accText.text = acc == 0 ? "0" : "+" + acc.ToString();
            _speedText.text = speed == 0 ? "0" : "+" + speed.ToString();
            // power is a float, so it uses float formatting and keeps its decimals; for example,
            // 1.5 gives +1.5.
            _powerText.text = power == 0 ? "0" : "+" + power.ToString();
            // The cost is bold and in a fixed colour, with no plus sign. With _showHireText true,
            // the sprite glyph and the word Hire follow it; for example, cost 100 shows 100 then
            // the glyph and Hire.
            _costText.text = $"<b><color=#EBAB55>{cost}</b></color>" + (_showHireText ? "<sprite=0>   Hire" : "");
            _attackText.text = atk == 0 ? "0" : "+" + atk.ToString();
            _levelText.text = level;
            _energyText.text = energy;
            _nameText.text = name;
        }

        public void SetImage(Sprite sprite)
        {
            _agentImage.sprite = sprite;
        }
    }
}

/*
 * Drives a hire button's look: it switches between an available state and a cooldown state, sets
 * the agent sprite and fills the cooldown timer and tip texts.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class HireButtonView : MonoBehaviour
    {
        [SerializeField] private TMP_Text _cdTimerText;
        [SerializeField] private GameObject _enableHireObject;
        [SerializeField] private Image _agentImage;
        [SerializeField] private Button _hireButton;
        [SerializeField] private GameObject _freeAgentText;
        [SerializeField] private GameObject _cdAgentText;
        [SerializeField] private TMP_Text _cdTipText;

        /// <summary>
        /// One flag sets all four parts: with enable false, the hire object and free text hide, the
        /// cooldown text shows and the button stops taking clicks.
        /// </summary>
        public void SwitchHireEnable(bool enable)
        {
            _enableHireObject.SetActive(enable);
            _freeAgentText.SetActive(enable);
            _cdAgentText.SetActive(!enable);
            _hireButton.interactable = enable;
        }

        public void SetAgentImage(Sprite sprite)
        {
            _agentImage.sprite = sprite;
        }

        public void SetHireCDText(string cdText)
        {
            _cdTimerText.text = cdText;
            // The same cdText string appears both in the timer text and, colored, inside the tip.
            _cdTipText.text = $"Visit the port after <color=#EBAB55>{cdText}</color> or try to find a crewmate " +
                $"\nin another port." +
                $"\nChance of a crewmate being in a port that does not have a cooldown: 5 %";
        }
    }
}

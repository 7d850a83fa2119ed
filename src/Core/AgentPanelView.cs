/*
 * Extends the agent stat view with hire and reroll buttons and the reroll text. Each set call
 * replaces the button's earlier action instead of stacking on it.
 */
using System;
using TMPro;
using UnityEngine;

namespace Core
{
    public class AgentPanelView : AgentView
    {
        [SerializeField] private SwitchButton _hireButton;
        [SerializeField] private SwitchButton _rerollButton;
        [SerializeField] private TMP_Text _rerollText;

        public TMP_Text RerollText
        {
            get { return _rerollText; }
        }

        public void SetHireAction(Action action)
        {
            _hireButton.OnButtonPressed = null;
            _hireButton.OnButtonPressed += action;
        }
        
        public void SetRerollAction(Action action)
        {
            _rerollButton.OnButtonPressed = null;
            _rerollButton.OnButtonPressed += action;
            // A null action makes the reroll button non-interactive, so passing null disables
            // rerolling instead of leaving a clickable button with nothing bound.
            _rerollButton.SwitchInteraction(action != null);
        }
    }
}

/*
 * Turns a set of toggles into tab buttons: whenever any toggle changes, the callback is invoked
 * once per index, with true only for the toggle that changed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{

    public class PanelButtonsSetUpper
    {
        private Toggle[] _buttonViews;
        public PanelButtonsSetUpper(Toggle[] buttonViews)
        {
            _buttonViews = buttonViews;
        }

        /// <summary>
        /// Needs at least one toggle, because toggle 0 is activated at the end to give the initial
        /// selection; each call adds another listener to every toggle.
        /// </summary>
        public void SetUpPanelButtons(Action<int, bool> action = null)
        {
            for (int i = 0; i < _buttonViews.Length; i++)
            {
                // A copy is made per iteration so each listener refers to its own toggle.
                int currentButton = i;
                // The listener runs on both switching on and switching off, and ignores the new
                // value.
                _buttonViews[currentButton].onValueChanged.AddListener((b) =>
                {
                    ButtonActivation(_buttonViews[currentButton], action);
                });
            }
            ButtonActivation(_buttonViews[0], action);
        }

        private void ButtonActivation(Toggle button, Action<int, bool> action = null)
        {
            var changer = new ButtonViewChanger();
            
            for (int i = 0; i < _buttonViews.Length; i++)
            {
                if (action != null)
                {
                    action.Invoke(i, button == _buttonViews[i]);
                }
            }
        }

    }
}

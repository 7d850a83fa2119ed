/*
 * Drives cooldown overlays for buttons and damage-over-time icons. SetMaxCooldownValues and
 * SetDOTCooldown record the largest cooldown seen, which later serves as the full length of each
 * fill animation. ManageButtonCooldown and ManageDOTCooldown compare the remaining turns with that
 * maximum and hand off to ChangeCooldownView, which updates the counter text and animates the fill
 * image through StatsChangeAnimator. SetDOTCooldown must run for a variant before
 * ManageDOTCooldown sees it, because the maximum is read by dictionary indexer and a missing key
 * throws.
 */
using Data;
using Models;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class CooldownSetter
    {
        private ICoroutineRunner _coroutineRunner;
        /// <summary>
        /// Largest turn count seen per DOT variant; an entry is added on first sight and after that
        /// only raised.
        /// </summary>
        Dictionary<Data.DOTVariants, int> _maxDOTsTurns = new Dictionary<Data.DOTVariants, int>();

        public CooldownSetter(ICoroutineRunner coroutineRunner)
        {
            _coroutineRunner = coroutineRunner;
        }

        /// <summary>
        /// Keeps a running maximum through the ref parameters: with a repair maximum of 3, a
        /// request of 5 raises it to 5, and a later request of 2 leaves it at 5.
        /// </summary>
        public void SetMaxCooldownValues(RequestDataModel requestDataModel, ref int repairMaxCooldownTime, ref int volleyShotMaxCooldownTime)
        {
            if (repairMaxCooldownTime < requestDataModel.cd.repair)
            {
                repairMaxCooldownTime = requestDataModel.cd.repair;
            }
            if (volleyShotMaxCooldownTime < requestDataModel.cd.VOLLEY_SHOT)
            {
                volleyShotMaxCooldownTime = requestDataModel.cd.VOLLEY_SHOT;
            }
        }

        public void SetDOTCooldown(Dictionary<Data.DOTVariants, int> dot)
        {
            foreach (var item in dot.Keys)
            {
                if (!_maxDOTsTurns.ContainsKey(item))
                {
                    _maxDOTsTurns.Add(item, dot[item]);
                }
                if (_maxDOTsTurns[item] < dot[item])
                {
                    _maxDOTsTurns[item] = dot[item];
                }
            }
        }

        public void ManageButtonCooldown(int coolDownTime,  Button button, CooldownUIView cooldownUIView, int maxCoolDownTime)
        {
            // When a cooldown starts on an enabled button, the button is locked and the overlay
            // starts full.
            if (button.interactable == true && coolDownTime > 0)
            {
                button.interactable = false;
                cooldownUIView.CooldownGameObject.SetActive(true);
                cooldownUIView.CooldownImage.fillAmount = 1;
            }
            else if (button.interactable == false && coolDownTime == 0)
            {
                ChangeCooldownView(cooldownUIView, coolDownTime, maxCoolDownTime, button);
            }
            ChangeCooldownView(cooldownUIView, coolDownTime, maxCoolDownTime);
        }

        public void ManageDOTCooldown(Dictionary<Data.DOTVariants, int> dot, DOTSView dOTSView)
        {
            foreach (var item in dot.Keys)
            {
                // Each DOT key needs a view in dOTSView.Dots with the same Variant, since
                // Array.Find returns null when none matches.
                var dotCooldownView = Array.Find(dOTSView.Dots, (dotView) => dotView.Variant == item);

                if (dot[item] > 0)
                {
                    dotCooldownView.CooldownGameObject.SetActive(true);
                    dotCooldownView.CooldownImage.fillAmount = 1;
                }
                else
                {
                    ChangeCooldownView(dotCooldownView, dot[item], _maxDOTsTurns[item]);
                }
                ChangeCooldownView(dotCooldownView, dot[item], _maxDOTsTurns[item]);
            }
        }

        private void ChangeCooldownView(CooldownUIView cooldownUIView, int cooldown, int maxCoolDown, Button button = null)
        {
            cooldownUIView.CooldownText.text = cooldown.ToString();
            IStatsChangeAnimation statsChangeAnimation = new StatsChangeAnimator(_coroutineRunner);
            // Passes elapsed turns and the maximum, so a maximum of 5 with 3 left gives 2 of 5.
            // Only when cooldown is 0 does the completion callback hide the overlay and re-enable
            // the button, if one was given.
            statsChangeAnimation.PlayStatChangeAnimation(cooldownUIView.CooldownImage, maxCoolDown - cooldown, maxCoolDown, true, delegate ()
            {
                if (cooldown == 0)
                {
                    cooldownUIView.CooldownGameObject.SetActive(false);
                    if (button != null)
                    {
                        button.interactable = true;
                    }
                }
            });
        }
    }
}

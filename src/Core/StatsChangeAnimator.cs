/*
 * Animates stat changes on the HUD. A floating text shows the signed difference and fades in and
 * then out, while a fill image slides from its current fill to the new one. Both animations run as
 * coroutines on the injected runner, each taking about 60 steps over its duration.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class StatsChangeAnimator : IStatsChangeAnimation
    {
        private ICoroutineRunner _coroutineRunner;
        private ColorConvertor _colorConvertor;
        public StatsChangeAnimator(ICoroutineRunner coroutineRunner)
        {
            _coroutineRunner = coroutineRunner;
            _colorConvertor = new ColorConvertor();
        }

        public void PlayStatTextChangeAnimation(TMP_Text statText, float newValue, float previousValue, bool hp)
        {
            // Equal values start no animation, and the text keeps what it showed.
            if (newValue != previousValue)
            {
                Color textColor = new Color();
                // Example: 80 after 100 shows "-20", and 120 after 100 shows "+20", each in its
                // own colour.
                float changedValue = Mathf.Abs(previousValue - newValue);
                if (newValue < previousValue)
                {
                    statText.text = "-" + changedValue;
                    textColor = _colorConvertor.GetColorFromString("FFFFFF");
                }
                else
                {
                    statText.text = "+" + changedValue;
                    textColor = _colorConvertor.GetColorFromString("FFCC87");
                }
                _coroutineRunner.StartCoroutine(ChangeText(statText, textColor, 2f));
            }

        }

        public void PlayStatChangeAnimation(Image statImage, float newValue, float maxValue, bool increase = false, Action action = null)
        {
            float currentImageValue = statImage.fillAmount;
            // With increase set, the bar shows the missing part: max 100 and value 30 give 0.7;
            // otherwise they give 0.3.
            float nextValue = increase ? (maxValue - newValue) / maxValue : (newValue) / maxValue;

            if (currentImageValue != nextValue)
            {
                _coroutineRunner.StartCoroutine(ChangeImage(statImage, currentImageValue, nextValue, 1f, action));
            }
        }

        private IEnumerator ChangeImage(Image statImage, float oldValue, float nextValue, float changeDuration, Action action = null)
        {
            float timer = 0;

            while (timer <= changeDuration)
            {
                // timer is used directly as the lerp factor, which Mathf.Lerp clamps to 0..1; with
                // the 1-second duration used above, it runs from 0 to 1.
                statImage.fillAmount = Mathf.Lerp(oldValue, nextValue, timer);
                timer += changeDuration / 60f;
                yield return new WaitForSeconds(changeDuration / 60f);
            }

            // The callback runs only after the bar has finished moving.
            action?.Invoke();
        }

        private IEnumerator ChangeText(TMP_Text statText, Color statColor, float changeDuration)
        {
            float timer = 0;
            float alpha = 0;
            float tick = changeDuration / 60f;

            while (timer <= changeDuration)
            {
                // alpha grows by one tick while timer is in the first half and shrinks after that,
                // so with 2 seconds the text brightens for about 1 second and fades for about 1
                // second.
                timer += tick;
                alpha += timer <= changeDuration / 2f ? tick : -tick;
                statColor = new Color(statColor.r, statColor.g, statColor.b, alpha);
                statText.color = statColor;

                yield return new WaitForSeconds(tick);

            }

        }
    }
}

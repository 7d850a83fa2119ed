/*
 * DOTween helpers for UI. One pulses a graphic by scaling it up and tinting it before returning it
 * to scale 1 and white. Another shows a CanvasGroup and then fades it out, and a third fades a
 * group in or out.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class UIAnimator
    {
        private ColorConvertor _colorConvertor = new ColorConvertor();

        public void ShakeAnimation<T>(T ui, bool increase = false, float duration = 0.25f) where T : MaskableGraphic
        {
            ui.transform.DOScale(1.1f, duration).OnComplete(() =>
            {
                ui.transform.DOScale(1f, duration);
            });

            ui.DOColor(_colorConvertor.GetColorFromString(increase ? "9EFF9A" : "BF656A"), duration).OnComplete(() =>
            {
                ui.DOColor(_colorConvertor.GetColorFromString("FFFFFF"), duration);
            });
        }

        public void CanvasGroupFadeAnimation(CanvasGroup canvasGroup, float showTime = 1f, float fadeTime = 2f)
        {
            // Killing running tweens first keeps an earlier fade from fighting this one, so a
            // repeated call restarts from the current alpha.
            canvasGroup.DOKill();
            canvasGroup.DOFade(1, showTime).OnComplete(() =>
            {
                canvasGroup.DOFade(0, fadeTime);
            });
        }

        public void CanvasGroupShowAnimation(CanvasGroup canvasGroup, bool show)
        {
            canvasGroup.DOKill();
            canvasGroup.DOFade(show ? 1 : 0, .3f);
        }
    }
}

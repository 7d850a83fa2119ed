/*
 * Tints a sprite to BD0000 over 0.2 seconds and then back to white (FFFFFF) over another 0.2, so
 * the flash takes 0.4 seconds in all.
 */
using DG.Tweening;
using UnityEngine;

namespace Core
{
    public class EntityAnimator
    {
        private ColorConvertor _colorConvertor = new ColorConvertor();

        public void PlayBurnAnimation(SpriteRenderer renderer)
        {
            var duration = 0.2f;
            renderer.DOColor(_colorConvertor.GetColorFromString("BD0000"), duration).OnComplete(() =>
            {
                renderer.DOColor(_colorConvertor.GetColorFromString("FFFFFF"), duration);
            });
        }
    }
}

// Stand-in for the DOTween plug-in (DG.Tweening, not the real package): the DO* shortcuts src calls, OnComplete and
// DOKill. A tween lerps its value over its duration (out-quad ease, DOTween's default) in EngineHost's frame loop,
// then calls its OnComplete callback. A tween whose target was destroyed is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal Action<float> apply;
        internal TweenCallback onComplete;
        internal bool active = true;

        internal static readonly List<Tween> running = new List<Tween>();

        /// <summary>Advances every tween by Time.deltaTime (called once per frame by EngineHost).</summary>
        internal static void StepAll(float dt)
        {
            foreach (var t in running.ToArray())
            {
                if (!t.active) continue;
                if (t.target is UnityEngine.Object o && o == null) { t.Kill(); continue; }
                t.elapsed += dt;
                float p = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
                try { t.apply(1 - (1 - p) * (1 - p)); }
                catch (Exception e) { Debug.LogException(e); t.Kill(); continue; }
                if (p >= 1) t.Complete();
            }
        }

        internal void Kill() { active = false; running.Remove(this); }

        internal void Complete()
        {
            Kill();
            apply(1);
            try { onComplete?.Invoke(); } catch (Exception e) { Debug.LogException(e); }
        }

        internal static void ResetAll() => running.Clear();
    }

    public abstract class Tweener : Tween { }

    public sealed class TweenerCore<T1, T2, TPlugOptions> : Tweener { }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// Only OnComplete is offered; DOTween's other settings such as SetEase or SetDelay are
        /// absent, so every tween keeps the out-quad ease.
        /// </summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    static class Tweens
    {
        internal static TweenerCore<T, T, object> Start<T>(object target, float duration, Action<float> apply)
        {
            var t = new TweenerCore<T, T, object> { target = target, duration = duration, apply = apply };
            Tween.running.Add(t);
            return t;
        }
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color, Color, object> DOColor(this Graphic target, Color endValue, float duration)
        {
            var from = target.color;
            return Tweens.Start<Color>(target, duration, p => target.color = Color.Lerp(from, endValue, p));
        }

        public static TweenerCore<float, float, object> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            var from = target.alpha;
            return Tweens.Start<float>(target, duration, p => target.alpha = from + (endValue - from) * p);
        }
    }

    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color, Color, object> DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            var from = target.color;
            return Tweens.Start<Color>(target, duration, p => target.color = Color.Lerp(from, endValue, p));
        }
    }

    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, object> DOScale(this Transform target, float endValue, float duration)
        {
            var from = target.localScale;
            var to = new Vector3(endValue, endValue, endValue);
            return Tweens.Start<Vector3>(target, duration, p => target.localScale = Vector3.Lerp(from, to, p));
        }

        /// <summary>Stops the tweens whose target is this component (completing them first when asked); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            int n = 0;
            foreach (var t in Tween.running.ToArray())
            {
                if (!ReferenceEquals(t.target, target)) continue;
                n++;
                if (complete) t.Complete(); else t.Kill();
            }
            return n;
        }
    }
}

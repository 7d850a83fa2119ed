/*
 * Animates stat changes: a text moves from a previous value to a new one, with an HP flag, and an
 * image is measured against a maximum, with an optional increase flag and callback.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public interface IStatsChangeAnimation
    {
        void PlayStatTextChangeAnimation(TMP_Text statText, float newValue, float previousValue, bool hp);
        void PlayStatChangeAnimation(Image statImage, float newValue, float maxValue, bool increase = false, System.Action action = null);
    }
}

/*
 * Exposes the logs panel's toggles, a text prefab and its array of log slot views, all assigned in
 * the inspector.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class LogsPanelView : MonoBehaviour
    {
        [SerializeField] private TogglesView toggles;
        [SerializeField] private GameObject textPrefab;
        [SerializeField] private LogSlotView[] logSlotViews;

        public TogglesView Toggles => toggles;
        public GameObject TextPrefab => textPrefab;
        public LogSlotView[] LogSlotViews => logSlotViews;

    }
}

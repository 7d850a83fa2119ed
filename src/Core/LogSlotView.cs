/*
 * A log slot with a date text set in the inspector and a list of text components, empty at start,
 * for code to fill.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

namespace Core
{
    public class LogSlotView : MonoBehaviour
    {
        [SerializeField] private TMP_Text dateText;
        private List<TMP_Text> slotTexts = new List<TMP_Text>();

        public List<TMP_Text> SlotTexts => slotTexts;
        public TMP_Text DateText => dateText;
    }
}

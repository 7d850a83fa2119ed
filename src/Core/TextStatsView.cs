/*
 * Holds one row of a stats display, made up of the position, nickname and points texts and a
 * highlight object. All four are set in the inspector and exposed with setters, so callers fill or
 * swap them directly.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class TextStatsView : MonoBehaviour
    {
        [SerializeField]
        private TMP_Text positionsTexts;
        [SerializeField]
        private TMP_Text nicknamesTexts;
        [SerializeField]
        private TMP_Text pointsTexts;
        /// <summary>
        /// Separate object that callers can toggle to mark this row.
        /// </summary>
        [SerializeField]
        private GameObject highLight;

        public GameObject HighLight { get => highLight; set => highLight = value; }
        public TMP_Text PointsTexts { get => pointsTexts; set => pointsTexts = value; }
        public TMP_Text NicknamesTexts { get => nicknamesTexts; set => nicknamesTexts = value; }
        public TMP_Text PositionsTexts { get => positionsTexts; set => positionsTexts = value; }
    }
}

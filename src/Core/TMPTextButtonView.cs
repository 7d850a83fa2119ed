/*
 * Button view that also exposes its TMP text label.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class TMPTextButtonView : AButtonView
    {
        [SerializeField]
        private TMP_Text text;

        public TMP_Text Text => text;
    }
}

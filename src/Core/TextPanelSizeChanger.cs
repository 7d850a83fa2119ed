/*
 * Grows a panel by the extra height its text needs: text 50 high with a preferred height of 80
 * adds 30 to the panel, and a second call then adds nothing.
 */
using Data;
using TMPro;
using UnityEngine;

namespace Core
{
    public class TextPanelSizeChanger
    {
        private float _baseHeight;
        private Vector2 _basePanelSize;

        public void ChangeSize(RectTransform panel, TMP_Text text)
        {
            _baseHeight = text.rectTransform.rect.height;
            _basePanelSize = panel.sizeDelta;
            panel.sizeDelta += new Vector2(0, text.preferredHeight - _baseHeight);
            text.rectTransform.sizeDelta = new Vector2(text.rectTransform.rect.width, text.preferredHeight);
        }
    }
}

/*
 * Swaps the hop image between a regular sprite and a pvp sprite.
 */
using UnityEngine;

namespace Core
{
    public class HopPanelView : MonoBehaviour
    {
        [SerializeField] private UnityEngine.UI.Image hopImage;
        [SerializeField] private Sprite regularSprite;
        [SerializeField] private Sprite pvpSprite;


        public void ChangeView(bool pvp)
        {
            if (pvp)
            {
                hopImage.sprite = pvpSprite;
                hopImage.rectTransform.sizeDelta = new Vector2(400, 147);
            }
            else
            {
                hopImage.sprite = regularSprite;
                hopImage.rectTransform.sizeDelta = new Vector2(400, 114);
            }
            // Resizes the image to the new sprite's native pixel size, which replaces the
            // sizeDelta assigned just above.
            hopImage.SetNativeSize();
        }
    }
}

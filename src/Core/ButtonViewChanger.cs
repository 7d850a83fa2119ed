/*
 * Shows a button's selected or unselected sprite on its SVGImage, and leaves the image unchanged
 * unless both sprites are assigned.
 */
namespace Core
{
    public class ButtonViewChanger
    {
        public void ChangeView(AButtonView button, bool selected)
        {
            if (button.SelectedButtonSprite != null && button.UnselectedButtonSprite != null)
            {
                button.gameObject.GetComponent<Unity.VectorGraphics.SVGImage>().sprite =
                    selected ? button.SelectedButtonSprite : button.UnselectedButtonSprite;
            }
        }
    }
}

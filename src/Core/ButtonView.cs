/*
 * Button that redraws to the pressed view on click only when changeViewOnClick is set, and
 * otherwise leaves the view as it is.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class ButtonView : AButtonView
    {
        public override void ChangeButtonView()
        {
            if (changeViewOnClick)
            {
                _buttonViewChanger.ChangeView(this, true);
            }
        }
    }
}

/*
 * Flips a flag that starts false and passes it to a ScreenSizeChanger, so the first call passes
 * true whatever the current screen mode is.
 */
using UnityEngine;
using TMPro;

namespace Core
{
    public class FullScreenView : MonoBehaviour
    {
        private bool _fullScreen = false;
        private ScreenSizeChanger _sizeChanger = new ScreenSizeChanger();

        public void SwitchFullScreen()
        {
            _fullScreen = !_fullScreen;
            _sizeChanger.SwitchFullScreen(_fullScreen);
        }
    }
}

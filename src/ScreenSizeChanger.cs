using UnityEngine;

/// <summary>
/// Switches the screen between full-screen and windowed display through the engine's Screen.
/// </summary>
public class ScreenSizeChanger : IScreenSizeChanger
{
    public void SwitchFullScreen(bool fullScreen)
    {
        Screen.fullScreen = fullScreen;
    }
}

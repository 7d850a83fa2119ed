/// <summary>
/// Contract in the global namespace that turns full-screen mode on or off.
/// </summary>
public interface IScreenSizeChanger
{
    void SwitchFullScreen(bool fullScreen);
}

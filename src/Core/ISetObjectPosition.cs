/*
 * Places an object either on screen or off screen.
 */
namespace Core
{
    public interface ISetObjectPosition
    {
        void SetPosition(bool onScreen);
    }
}

/*
 * Moves an object at a given speed, or places it either on screen or off screen.
 */
namespace Core
{
    public interface IMoveObject
    {
        void Move(float speed);
        void SetPosition(bool onScreen);
    }
}

/*
 * Shows a turn given as an integer, and deactivates the turn objects.
 */
namespace Core
{
    public interface IShowTurn 
    {
        void SwitchTurn(int turn);
        void DisactivateTurnGameObjects();
    }
}

/*
 * Contract with one parameterless call that creates all of the game assets.
 */
namespace Core
{
    public interface ICreateAllAssets
    {
        void CreateAllGameAssets();
    }
}

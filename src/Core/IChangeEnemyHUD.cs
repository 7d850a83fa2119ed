/*
 * Enemy HUD contract that sets the shown name and refreshes every value from an enemy model.
 */
namespace Core
{
    public interface IChangeEnemyHUD
    {
        void SetName(string name);
        void RebootHUD(Models.EnemyModel enemyModel);
    }
}

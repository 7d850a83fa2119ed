/*
 * Paired calls that send, and then remove, a request to increase player power.
 */
namespace Core
{
    public interface IPlayerAttackRequest 
    {
        void SendIncreasePlayerPowerRequest();
        void RemoveIncreasePlayerPowerRequest();
    }
}

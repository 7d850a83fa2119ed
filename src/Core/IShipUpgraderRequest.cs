/*
 * Paired calls that send, and then remove, a ship upgrade request.
 */
namespace Core
{
    public interface IShipUpgraderRequest
    {
        void SendShipUpgradeRequest();
        void RemoveShipUpgradeRequest();
    }
}

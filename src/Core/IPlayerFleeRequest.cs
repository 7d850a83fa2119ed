/*
 * Paired calls that send, and then remove, a request to try to flee.
 */
namespace Core
{
    public interface IPlayerFleeRequest 
    {
        void SendTryToFleeRequest();
        void RemoveTryToFleeRequest();
    }
}

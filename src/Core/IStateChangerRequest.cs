/*
 * Paired calls that send, and then remove, a state change request.
 */
namespace Core
{
    public interface IStateChangerRequest
    {
        void SendStateChangeRequest();
        void RemoveStateChangeRequest();
    }
}

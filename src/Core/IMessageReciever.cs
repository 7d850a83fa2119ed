/*
 * Contract with one parameterless call that receives a JSON message.
 */
namespace Core
{
    public interface IMessageReciever
    {
        void ReceiveJsonMessage();
    }
}

/*
 * Exposes a JSON message string through a read-only getter.
 */
namespace Core
{
    public interface IProvideJsonMessage
    {
        string GetJson { get; }
    }
}

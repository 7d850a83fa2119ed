/*
 * Replaces the displayed server debug text with the given string.
 */
namespace Core
{
    public interface IServerDebugTextChanger 
    {
        void SetDebugText(string debugText);
    }
}

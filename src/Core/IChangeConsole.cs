/*
 * Console display contract that replaces the message text and sets a font size for its texts.
 */
namespace Core
{
    public interface IChangeConsole
    {
        void ChangeConsoleText(string message);
        void ChangeTextsFontSize(float fontSize);
    }
}

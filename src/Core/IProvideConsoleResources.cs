/*
 * Supplies the console's message text and its array of text elements.
 */
using TMPro;

namespace Core
{
    public interface IProvideConsoleResources
    {
        TMP_Text GetMessage();
        TMP_Text[] GetTexts { get; }
    }
}

/*
 * Holds a settable label and game data, plus a SetValue call that writes the button description.
 */
using TMPro;

namespace Core
{
    public interface ISetButtonDescription
    {
        TMP_Text Label { get; set; }
        GameData GameData { get; set; }
        void SetValue();
    }
}

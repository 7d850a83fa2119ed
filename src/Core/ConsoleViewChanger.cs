/*
 * Toggles a console panel between a base and a big layout each time its open button is pressed,
 * and flips the button vertically to mark the state. SetUp subscribes both handlers once.
 * ButtonViewChange is added first, so it flips _open before ChangeConsoleSize reads it.
 */
using UnityEngine;

namespace Core
{
    public class ConsoleViewChanger
    {
        private ConsoleLogViewResources _consoleLogViewResources;
        private bool _open;

        public ConsoleViewChanger(ConsoleLogViewResources consoleLogViewResources)
        {
            this._consoleLogViewResources = consoleLogViewResources;
        }

        public void SetUp()
        {
            _consoleLogViewResources.ConsoleOpenButton.OnButtonPressed += ButtonViewChange;
            _consoleLogViewResources.ConsoleOpenButton.OnButtonPressed += ChangeConsoleSize;
        }

        private void ButtonViewChange()
        {
            // The scale comes from the state before the flip. On the first press _open is false,
            // so y becomes -1, _open turns true and the big size is applied. The next press sets y
            // back to 1 and the base size.
            _consoleLogViewResources.ConsoleOpenButton.transform.localScale
                = new Vector2(1f, _open ? 1 : -1);
            _open = !_open;
        }

        private void ChangeConsoleSize()
        {
            _consoleLogViewResources.ConsoleTransform.sizeDelta = _open 
                ? _consoleLogViewResources.BigConsoleSize.sizeDelta 
                : _consoleLogViewResources.BaseConsoleSize.sizeDelta;
            _consoleLogViewResources.ConsoleTransform.position = _open 
                ? _consoleLogViewResources.BigConsoleSize.position 
                : _consoleLogViewResources.BaseConsoleSize.position;
        }
    }
}

/*
 * Writes messages to an on-screen console. A text object taken from the console resources is
 * activated, stamped with the local short time and moved to the first sibling position, so the
 * newest entry comes first. A separate method sets the same font size on every console text.
 */
using System;
using TMPro;

namespace Core
{
    public class ConsoleLogChanger : IChangeConsole
    {
        private IProvideConsoleResources _consoleResources;

        public ConsoleLogChanger(IProvideConsoleResources consoleResources)
        {
            _consoleResources = consoleResources;
        }
        
        public void ChangeTextsFontSize(float fontSize)
        {
            for (int i = 0; i < _consoleResources.GetTexts.Length; i++)
            {
                _consoleResources.GetTexts[i].fontSize = fontSize;
            }
        }

        public void ChangeConsoleText(string message)
        {
            // Only the exact empty string is skipped; anything else becomes a console line.
            if (message != "")
            {
                TMP_Text text = _consoleResources.GetMessage();
                
                text.gameObject.SetActive(true);
                
                text.text = $"[{DateTime.Now.ToShortTimeString()}] {message}";

                text.transform.SetAsFirstSibling();
            }
        }
    }
}

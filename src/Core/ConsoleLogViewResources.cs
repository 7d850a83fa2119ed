/*
 * Provides the console's text lines, open button and size rectangles. GetMessage hands the text
 * lines out in rotation, so each new message reuses the line used longest ago.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Core
{
    public class ConsoleLogViewResources : MonoBehaviour, IProvideConsoleResources
    {
        [SerializeField] private TMP_Text[] messages;
        [SerializeField] private ButtonView consoleOpenButton;
        [SerializeField] private RectTransform baseConsoleSize;
        [SerializeField] private RectTransform bigConsoleSize;
        [SerializeField] private RectTransform consoleTransform;
        
        private readonly Queue<TMP_Text> _messagesQueue = new Queue<TMP_Text>();
        
        private void Awake()
        {
            // Queues the lines in inspector order, so the first GetMessage returns messages[0].
            for (int i = 0; i < messages.Length; i++)
            {
                _messagesQueue.Enqueue(messages[i]);
            }
        }

        public TMP_Text[] GetTexts
        {
            get { return messages; }
        }

        public ButtonView ConsoleOpenButton
        {
            get { return consoleOpenButton; }
        }

        public RectTransform BaseConsoleSize
        {
            get { return baseConsoleSize; }
        }

        public RectTransform BigConsoleSize
        {
            get { return bigConsoleSize; }
        }        
        
        public RectTransform ConsoleTransform
        {
            get { return consoleTransform; }
        }
        
        public TMP_Text GetMessage()
        {
            TMP_Text message = _messagesQueue?.Dequeue();
            _messagesQueue.Enqueue(message);
            return message;
        }
    }
}

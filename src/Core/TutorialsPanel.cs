/*
 * Indexes the panel's tutorial buttons by variant, building the dictionary on first access and
 * reusing it afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class TutorialsPanel : MonoBehaviour
    {
        public Dictionary<TutorialVariants, TutorialButton> TutorialButtons
        {
            get
            {
                if (_tutorials != null)
                    return _tutorials;
                return SetDictionary();
            }
        }
        
        [SerializeField] private TutorialButton[] tutorialButtons;
        
        /// <summary>
        /// Public and writable, so assigning it directly bypasses the lazy build; setting it to
        /// null makes the next read rebuild the dictionary from the array.
        /// </summary>
        public Dictionary<TutorialVariants, TutorialButton> _tutorials;
        
        private Dictionary<TutorialVariants, TutorialButton> SetDictionary()
        {
            _tutorials = new Dictionary<TutorialVariants, TutorialButton>();

            for (var i = 0; i < tutorialButtons.Length; i++)
            {
                // Two buttons with the same variant make Add throw ArgumentException, so each
                // variant may appear only once in the array.
                _tutorials.Add(tutorialButtons[i].Variant, tutorialButtons[i]);
            }

            return _tutorials;
        }
    }
}

/*
 * Tutorial overlay holding the close button, a canvas group and the tutorials' page sets, indexed
 * by variant on first access.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class TutorialView: MonoBehaviour
    {
        public SwitchButton CloseButton
        {
            get { return closeButton; }
        }

        public Dictionary<TutorialVariants, TutorialPageView> Tutorials
        {
            get
            {
                // The dictionary is built on the first read and cached, so page sets added to the
                // array afterwards are not indexed.
                if (_tutorials != null) 
                    return _tutorials;
                return SetDictionary();
            }
        }

        public CanvasGroup CanvasGroup
        {
            get { return canvasGroup; }
        }

        [SerializeField] private SwitchButton closeButton;
        [SerializeField] private CanvasGroup canvasGroup;
        [SerializeField] private TutorialPageView[] tutorials;
        
        private Dictionary<TutorialVariants, TutorialPageView> _tutorials;
        
        private Dictionary<TutorialVariants, TutorialPageView> SetDictionary()
        {
            _tutorials = new Dictionary<TutorialVariants, TutorialPageView>();
            
            for (var i = 0; i < tutorials.Length; i++)
            {
                // Add throws ArgumentException if two page sets share a variant. Because
                // _tutorials is assigned before the loop, a throw leaves it partly filled, and
                // later reads return that partial dictionary.
                _tutorials.Add(tutorials[i].Variant, tutorials[i]);
            }
            return _tutorials;
        }
    }
}

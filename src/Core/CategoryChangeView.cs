/*
 * Exposes the previous and next switcher buttons and the list of top button groups, so other code
 * can step between categories and reach each group's buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class CategoryChangeView : MonoBehaviour
    {
        [SerializeField] private ButtonView previousSwithcer;
        [SerializeField] private ButtonView nextSwithcer;
        [SerializeField] private List<PanelButtons> topButtonGropus;

        public List<PanelButtons> TopButtonGropus => topButtonGropus;
        public ButtonView PreviousSwithcer => previousSwithcer;
        public ButtonView NextSwithcer => nextSwithcer;
    }
}

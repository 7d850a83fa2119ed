/*
 * Holds one static Action<bool> that all code shares. Assigning the property replaces every
 * handler, while += through it adds one.
 */
using System;
using UnityEngine;
namespace Core {
    public class PanelsCloser {
        private static Action<bool> _onClosePanelClick;
        public static Action<bool> OnClosePanelClick {
            get {
                return _onClosePanelClick;
            }
            set {
                _onClosePanelClick = value;
            }
        }
    }
}

/*
 * Holds a settable callback that takes a Type, for handling button presses.
 */
using System;

namespace Core
{
    public class ButtonPressActionOwner : IProvideButtonPressAction
    {
        public Action<Type> OnButtonPressed { get; set; }
    }
}

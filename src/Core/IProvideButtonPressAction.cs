/*
 * Exposes a settable button-press callback that receives a System.Type argument.
 */
using System;

namespace Core
{    public interface IProvideButtonPressAction
    {
        Action<Type> OnButtonPressed { get; set; }
    }
}

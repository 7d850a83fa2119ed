/*
 * Assigns the callback a cancel button runs, and separately shows or hides that button.
 */
using System;

namespace Core
{
    public interface ICancelButtonSetter
    {
        void SetUpCancleButton(Action action);
        void SwitchCancleButton(bool active);
    }    
}

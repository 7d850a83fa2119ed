/*
 * Serializable set of three button modes, numbered implicitly from zero in declaration order.
 */
using System;
using UnityEngine;

namespace Core
{
    [Serializable]
    public enum ButtonModeVariants
    {
        HIDE,
        EXPL,
        AGRO
    }
}

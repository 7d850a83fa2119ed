/*
 * Declares one parameterless method, SetUpSettings, with no return value.
 */
using Core;
using UnityEngine;

namespace Data
{
    public interface ISetUpSettings
    {
        void SetUpSettings();
    }
}

/*
 * Contract for a UI controller that wires up a given button view and also has a parameterless
 * setup call.
 */
using UnityEngine;

namespace Core.Controllers
{
    public interface IUIController
    {
        void SetUpButtonDependencies(AButtonView buttonView);
        void SetUp();
    }
}

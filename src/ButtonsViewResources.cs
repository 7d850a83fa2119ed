/*
 * Unity component whose ResetCommandButtons call changes no state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonsViewResources : MonoBehaviour
{
    public void ResetCommandButtons() 
    {
    }
}

/*
 * Empty MonoBehaviour component with no fields, methods or behaviour.
 */
using Core.Controllers;
using DanielLochner.Assets.SimpleScrollSnap;
using UnityEngine;

public class InteractionSwitcher : MonoBehaviour
{
   
}

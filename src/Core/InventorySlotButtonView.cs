/*
 * An AButtonView subclass that adds no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Core
{
    public class InventorySlotButtonView : AButtonView
    {
    }
}

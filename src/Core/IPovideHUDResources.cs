/*
 * Supplies HUD parts: the player stat views through a method, and the location text, the hop panel
 * and three vector images as read-only properties.
 */
using TMPro;
using Unity.VectorGraphics;
using UnityEngine;

namespace Core
{
    public interface IPovideHUDResources
    {
        PlayerViewStats GetPlayerViewStats();
        TMP_Text LocationText { get; }
        HopPanelView HopPanelView { get; }
        SVGImage TrophuImage { get; }
        SVGImage ResourceImage { get; }
        SVGImage PiastrsImage { get; }
    }
}

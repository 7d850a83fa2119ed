/*
 * Turns a hex string of the form RRGGBB or RRGGBBAA into a Color, each two-digit pair becoming a
 * channel from 0 to 1.
 */
using UnityEngine;

namespace Core
{
    public class ColorConvertor
    {
        int HexToDec(string hex)
        {
            return System.Convert.ToInt32(hex, 16);
        }

        float HexToFloatNormalized(string hex)
        {
            return HexToDec(hex) / 255f;
        }

        public Color GetColorFromString(string hex)
        {
            var r = HexToFloatNormalized(hex.Substring(0, 2));
            var g = HexToFloatNormalized(hex.Substring(2, 2));
            var b = HexToFloatNormalized(hex.Substring(4, 2));
            // With fewer than eight characters alpha is 1, so "FF8000" gives (1, 0.502, 0, 1). A
            // string shorter than six characters throws in Substring.
            var a = hex.Length >= 8 ? HexToFloatNormalized(hex.Substring(6, 2)) : 1;
            return new Color(r, g, b, a);
        }
    }
}

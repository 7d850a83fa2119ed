/*
 * UI button asset mapping a UIButtonVariants value to its prefab. Variant returns the field as
 * System.Enum, and Prefab returns UIButtonPrefab.
 */
using System;
using Core;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/new ButtonStaticData", fileName = "ButtonStaticData")]
    public class UIButtonStaticData : ScriptableObject, IStaticData
    {
        public UIButtonVariants UIButtonVariant;

        public GameObject UIButtonPrefab;

        public Enum Variant
        {
            get => UIButtonVariant;
        }

        public GameObject Prefab => UIButtonPrefab;
    }
}

/*
 * Inspector asset pairing a UI panel variant with its prefab. IStaticData exposes the pair as a
 * plain Enum and a GameObject.
 */
using System;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/new UIPanelStaticData", fileName = "UIPanelStaticData")]
    public class UIStaticPanelsData : ScriptableObject, IStaticData
    {
        public UIPanelVariants PanelVariant;
        public GameObject PanelPrefab;

        public Enum Variant => PanelVariant;

        public GameObject Prefab => PanelPrefab;
    }
}

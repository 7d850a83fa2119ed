/*
 * Inspector asset pairing a UI window variant with its prefab. IStaticData exposes the pair as a
 * plain Enum and a GameObject.
 */
using System;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/new UIWindowStaticData", fileName = "UIWindowStaticData")]
    public class UIStaticWindowData : ScriptableObject, IStaticData
    {
        public UIWindowPanelVariants PanelVariant;
        public GameObject PanelPrefab;

        public Enum Variant => PanelVariant;

        public GameObject Prefab => PanelPrefab;
    }
}

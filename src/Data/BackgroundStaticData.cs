/*
 * Inspector asset pairing a background variant with its prefab. IStaticData exposes the pair as a
 * plain Enum and a GameObject.
 */
using System;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/new BackgroundStaticData", fileName = "BackgroundStaticData")]
    public class BackgroundStaticData : ScriptableObject, IStaticData
    {
        public BackgroundVariants BackgroundVariant;
        public GameObject BackgroundPrefab;

        public Enum Variant => BackgroundVariant;

        public GameObject Prefab => BackgroundPrefab;
    }
}

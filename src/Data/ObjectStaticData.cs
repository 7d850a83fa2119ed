/*
 * Inspector asset pairing an object variant with its prefab. IStaticData exposes the pair as a
 * plain Enum and a GameObject.
 */
using System;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/new ObjectStaticData", fileName = "ObjectStaticData")]
    public class ObjectStaticData : ScriptableObject, IStaticData
    {
        public ObjectVariants ObjectVariant;
        public GameObject ObjectPrefab;

        public Enum Variant => ObjectVariant;

        public GameObject Prefab => ObjectPrefab;
    }
}

/*
 * Request button asset holding a PlayerRequestButtonVariants value and its prefab. Variant and
 * Prefab are both public, with Variant returning the enum boxed as System.Enum.
 */
using System;
using Core;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/RequestButtons/new PlayerRequestButtonStaticData", fileName = "RequestButtonStaticData")]
    public class PlayerRequestButtonStaticData : ScriptableObject, IStaticData
    {
        public PlayerRequestButtonVariants RequestButtonVariant;

        public GameObject RequestButtonPrefab;

        public Enum Variant
        {
            get => RequestButtonVariant;
        }

        public GameObject Prefab => RequestButtonPrefab;
    }
}

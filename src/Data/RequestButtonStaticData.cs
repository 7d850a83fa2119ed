/*
 * Request button asset pairing a RequestButtonVariants value with its prefab, created from the
 * RequestButtons menu and read through IStaticData's Variant and Prefab.
 */
using System;
using Core;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/RequestButtons/new RequestButtonStaticData", fileName = "RequestButtonStaticData")]
    public class RequestButtonStaticData : ScriptableObject, IStaticData
    {
        public RequestButtonVariants RequestButtonVariant;

        public GameObject RequestButtonPrefab;

        public Enum Variant
        {
            get => RequestButtonVariant;
        }

        public GameObject Prefab => RequestButtonPrefab;
    }
}

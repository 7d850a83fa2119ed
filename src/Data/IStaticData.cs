/*
 * Pairs an enum variant with a GameObject prefab, both exposed read-only.
 */
using System;
using UnityEngine;

namespace Data
{
    
    public interface IStaticData
    {
        Enum Variant { get; }
        GameObject Prefab { get; }
    }
}

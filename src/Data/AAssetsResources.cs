/*
 * Base holder for prefabs keyed by enum value. Subclasses create the dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Data
{
    public abstract class AAssetsResources
    {
        public Dictionary<Enum, GameObject> Assets;
    }
}

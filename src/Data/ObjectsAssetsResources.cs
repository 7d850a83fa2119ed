/*
 * Creates the empty enum-keyed prefab dictionary, so Assets starts out non-null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Data
{
    public class ObjectsAssetsResources : AAssetsResources
    {
        public ObjectsAssetsResources()
        {
            Assets = new Dictionary<Enum, GameObject>();
        }
    }
}

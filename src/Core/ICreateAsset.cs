/*
 * Asset factory that builds one GameObject keyed by any enum value, optionally parenting it under
 * a root at a given sibling index, and builds a list of sprite-renderer objects from a count and a
 * root.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public interface ICreateAsset
    {
        GameObject Initialize<T>(
            T type, 
            Transform root = null,
            int siblingIndex = 0,
            T getterType = default) where T : System.Enum;

        List<GameObject> InitializeSpriteRendererObjectsList(int amount, Transform root);
    }
}

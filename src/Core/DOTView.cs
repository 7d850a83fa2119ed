/*
 * A cooldown view that also carries a serialized DOTVariants value, so code can tell the DOT
 * displays apart by variant.
 */
using Data;
using UnityEngine;

namespace Core
{
    public class DOTView : CooldownUIView
    {
        [SerializeField] private DOTVariants variant;
        public DOTVariants Variant => variant;
    }
}

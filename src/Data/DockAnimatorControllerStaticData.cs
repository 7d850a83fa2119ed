/*
 * Inspector asset pairing a dock variant with an AnimatorOverrideController, which replaces clips
 * on a base controller.
 */
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/AnimatorOverrideControllers/new DockAnimationController", fileName = "AnimationControllerStaticData")]
    public class DockAnimatorControllerStaticData : ScriptableObject
    {
        public DockAnimatorControllerVariants Variant;
        public AnimatorOverrideController Controller;
    }
}

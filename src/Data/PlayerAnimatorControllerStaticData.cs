/*
 * Inspector asset pairing a player variant with an AnimatorOverrideController, which replaces
 * clips on a base controller.
 */
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/AnimatorOverrideControllers/new PlayerAnimationController", fileName = "AnimationControllerStaticData")]
    public class PlayerAnimatorControllerStaticData : ScriptableObject
    {
        public PlayerAnimatorControllerVariants Variant;
        public AnimatorOverrideController Controller;
    }
}

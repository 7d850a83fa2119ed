/*
 * Inspector asset pairing an enemy variant with an AnimatorOverrideController, which replaces
 * clips on a base controller.
 */
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/AnimatorOverrideControllers/new EnemyAnimationController", fileName = "AnimationControllerStaticData")]
    public class EnemyAnimatorControllerStaticData : ScriptableObject
    {
        public EnemyAnimatorControllerVariants Variant;
        public AnimatorOverrideController Controller;
    }
}

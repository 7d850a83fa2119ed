/*
 * Eight tutorial variants, each numbered implicitly by its position in declaration order.
 */
namespace Core
{
    public enum TutorialVariants
    {
        FIRST_VISIT,
        PROFILE_VISIT,
        STASH_VISIT,
        SHOP_VISIT,
        LEAVE_VISIT,
        ARTIFACT_VISIT,
        PORT_VISIT,
        HIRE_VISIT

    }

}

/*
 * Aliases the request button enum members by button group: player, enemy, shared navigation and
 * departure, and artifact.
 */
namespace Core
{
    using Data;

    public class ConstantsRequestButtonsData
    {
        public const PlayerRequestButtonVariants REPAIR = PlayerRequestButtonVariants.REPAIR;
        public const PlayerRequestButtonVariants FULL_REPAIR = PlayerRequestButtonVariants.FULL_REPAIR;
        public const PlayerRequestButtonVariants FLEE = PlayerRequestButtonVariants.FLEE;

        /// <summary>
        /// INCREASE_POWER resolves to the VOLLEY_SHOT member.
        /// </summary>
        public const EnemyRequestButtonVariants INCREASE_POWER = EnemyRequestButtonVariants.VOLLEY_SHOT;

        public const RequestButtonVariants NAVIGATE_FRONT = RequestButtonVariants.NAVIGATE_FRONT;
        public const RequestButtonVariants NAVIGATE_BACK = RequestButtonVariants.NAVIGATE_BACK;

        /// <summary>
        /// A property over the member, so it is not a constant expression; the private constant
        /// below holds the same value.
        /// </summary>
        public static RequestButtonVariants DEPART => RequestButtonVariants.DEPART;
        private const RequestButtonVariants _depart = RequestButtonVariants.DEPART;

        public const ArtifactRequestButtonVariants ARTIFACT = ArtifactRequestButtonVariants.ARTIFACT;
    }
}

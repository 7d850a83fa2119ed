/*
 * Enum-keyed lookup of request buttons: general, player and enemy variants each go through their
 * own method, while the artifact request and the NFT-set button are read-only properties that take
 * no key.
 */
namespace Core
{
    public enum RequestButtonVariants
    {
        NAVIGATE_FRONT,
        NAVIGATE_BACK,
        DEPART,
    }

    public enum PlayerRequestButtonVariants
    {
        REPAIR,
        FLEE,
        FULL_REPAIR
    }

    public enum EnemyRequestButtonVariants
    {
        VOLLEY_SHOT
    }

    public enum ArtifactRequestButtonVariants
    {
        ARTIFACT
    }


    public interface IProvideRequestButtonRealisation
    {
        /// <summary>
        /// Because each method takes its own enum type, the compiler rejects passing a player
        /// variant, for example, to the general lookup.
        /// </summary>
        ARequestButton GetRequesButtonVariant(RequestButtonVariants variants);
        ARequestButton GetPlayerRequesButtonVariant(PlayerRequestButtonVariants variants);
        ARequestButton GetEnemyRequesButtonVariant(EnemyRequestButtonVariants variants);
        AArtifactRequest GetArtifactRequesButtonVariant { get; }
        SetNFTButton GetSetNFTRequesButtonVariant { get; }
    }
}

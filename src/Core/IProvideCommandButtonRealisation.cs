/*
 * Maps each command variant, explore or battle, to the command button that implements it, through
 * one enum-keyed lookup.
 */
namespace Core
{
    public enum CommandButtonVariants
    {
        EXPLORE_COMMAND,
        BATTLE_COMMAND
    }

    public interface IProvideCommandButtonRealisation
    {
        ACommandButton GetButtonVariant(CommandButtonVariants variants);
    }
}

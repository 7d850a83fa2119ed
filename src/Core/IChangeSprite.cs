/*
 * Selects an object's sprite from its variant and a type string, with an optional PvP flag and
 * level.
 */
namespace Core
{
    public interface IChangeSprite
    {
        public void SetSpriteByString(Data.ObjectVariants objectVariant, string type, bool pvp = false, int level = 0);
    }
}

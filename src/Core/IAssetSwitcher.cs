/*
 * Turns objects on or off by enum key, one at a time, in batches or all at once, and also toggles
 * button interactivity and a left or right facing view; because keys are typed System.Enum, values
 * from any enum type can be passed.
 */
namespace Core
{
    public interface IAssetSwitcher
    {
        void Switch(System.Enum newEnum, bool isActive);
        void SwitchObjectsByConstants(System.Enum[] enums, bool activate);
        void SwitchAllObjectsOff();
        void SwitchButtonInteraction(System.Enum newEnum, bool interact);
        void SwitchDirectionView(bool right);
    }
}

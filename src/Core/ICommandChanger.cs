/*
 * Selects a command button together with a mode string, or removes the selected command.
 */
namespace Core
{
    public interface ICommandChanger
    {
        void ChooseCommandCommand(ACommandButton commandButton, string mode);
        void RemoveCommandCommand();
    }
}

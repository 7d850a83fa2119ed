/*
 * Sets up request buttons and command buttons, each from its own realisation provider.
 */
namespace Core
{
    public interface ISetUpButtons
    {
        void SetUpRequestButtons(IProvideRequestButtonRealisation provideRequestButtonRealisation);
        void SetUpCommandButtons(IProvideCommandButtonRealisation provideCommandButtonRealisation);
    }
}

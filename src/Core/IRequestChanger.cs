/*
 * Selects a request button, with a one-request flag that defaults to true, or selects an artifact
 * request, or removes the selection.
 */
namespace Core
{
    public interface IRequestChanger
    {
        void ChooseRequestCommand(ARequestButton requestButton, bool oneRequest = true);
        void ChooseArtifactCommand(AArtifactRequest artifactButton);
        void RemoveRequestCommand();
    }
}

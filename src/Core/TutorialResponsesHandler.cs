/*
 * Decides when to show tutorials from server responses. A STATE batch carrying tutors builds the
 * tutorial info, the shower and the tutorial button. After that, ARRIVE shows the port tutorial,
 * any tutors block shows the first-visit one, and an artifact seen outside an opening STATE batch
 * shows the artifact tutorial while the stored zone is "expl". It also tracks the highest hop
 * received.
 */
using Models;

namespace Core
{
    public class TutorialResponsesHandler : IResponsesHandler
    {
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private TutorialShower _tutorialShower;
        private Data.TutorialInfo _tutorialInfo;
        private int _hops;
        private int _tutorialHops;

        private readonly Data.AssetProvider _assetProvider = new Data.AssetProvider();

        public TutorialResponsesHandler(IResourcesStorageProvider resourcesStorageProvider)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
        }

        public void SolveResponses(RequestModel requestModel)
        {
            bool wasStateCall = false;
            bool wasArtifactVisit = false;

            if(requestModel != null)
            {
                for (int i = 0; i < requestModel.responses.Length; i++)
                {
                    ResponseModel response = requestModel.responses[i];

                    if (response.type == "STATE")
                    {
                        wasStateCall = true;
                    }

                    RequestDataModel data = requestModel.data;

                    if(data != null)
                    {
                        // _hops follows the highest hop. _tutorialHops is fixed at the first hop
                        // plus 3 while it is still 0: a first hop of 5 gives 8, and later hops
                        // leave it at 8.
                        if(_hops <= data.hop)
                        {
                            _hops = data.hop;
                            _tutorialHops = (_tutorialHops == 0) ? data.hop + 3 : _tutorialHops;
                        }
                    }

                    if (response.type == "ARRIVE")
                    {
                        // _tutorialShower exists only after SetUpTutorial, so ARRIVE needs a STATE
                        // with tutors first.
                        _tutorialShower.TryShowTutorial(TutorialVariants.PORT_VISIT);
                    }

                    // Artifacts count only when the batch does not start with STATE.
                    if(response.af != null && requestModel.responses[0].type != "STATE")
                    {
                        wasArtifactVisit = true;
                    }

                    if (response.tutors != null)
                    {
                        // Setup happens only when a STATE appeared earlier in this batch or in
                        // this same response; otherwise the existing shower is reused.
                        if (wasStateCall)
                        {
                            SetUpTutorial(response.tutors);
                        }

                        _tutorialShower.TryShowTutorial(TutorialVariants.FIRST_VISIT);
                    }
                }
            }

            // The zone is read from stored GameData, not from this batch.
            if(_resourcesStorageProvider.GetResourcesStorage.GameData.Zone == "expl" && wasArtifactVisit)
            {
                _tutorialShower.TryShowTutorial(TutorialVariants.ARTIFACT_VISIT);
            }
        }

        private void SetUpTutorial(string tutors)
        {
            _tutorialInfo = new Data.TutorialInfo();
            // Passing by ref lets the shower reassign _tutorialInfo. The info is filled after the
            // shower is built, and the button setup receives the shower the same way.
            _tutorialShower = new TutorialShower(_resourcesStorageProvider, ref _tutorialInfo);
            _tutorialInfo.RecieveTutorialInfo(tutors);
            TutorialButtonSetUpper tutorialButtonSetUpper =
                new TutorialButtonSetUpper(_resourcesStorageProvider, ref _tutorialShower);
            tutorialButtonSetUpper.SetUp();
            tutorialButtonSetUpper.SetUpButtonDependencies(_assetProvider
                .GetAssetPrefab<UIButtonVariants>(UIButtonVariants.TUTORIAL, _resourcesStorageProvider)
                .GetComponent<ButtonView>());

         }
    }
}

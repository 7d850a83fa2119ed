/*
 * Turns server responses that carry captain data into updates of the captain panel on the player
 * profile. For each such response it writes the stats, opens the retire panel when retire details
 * are present, downloads the portrait only when the captain's name changes, and restarts the
 * birthday counter when the age differs from the last captain handled. SetCapyainStats must run
 * before the age check, because it stores the updated time that the counter is given. The last
 * captain, the last downloaded name and that time persist across calls.
 */
using System;
using System.Threading.Tasks;
using Models;
using Data;
using UnityEngine;

namespace Core.Controllers
{
    public class CapitanResponsesHandler : IResponsesHandler
    {
        private readonly CaptainPanelView _captainPanelView;
        private readonly CapitanRetireView _capitanRetireView;
        private readonly CoroutineManager _coroutineRunner;
        private CaptainBirthdayCounter _captainBirthdayCounter;
        private DateTime _captainBirthdayTime;
        /// <summary>
        /// Starts as an empty model, so the first age comparison has an object to read instead of
        /// null.
        /// </summary>
        private CaptainModel _currentCaptainModel = new CaptainModel();
        private string _baseUrl;
        /// <summary>
        /// Name of the captain whose sprite is shown; it starts null, so the first captain with a
        /// non-null name triggers a download.
        /// </summary>
        private string _capitanName;

        public CapitanResponsesHandler(IResourcesStorageProvider resourcesStorageProvider, CoroutineManager coroutineRunner)
        {
            _captainPanelView = new AssetProvider().GetAssetPrefab<UIWindowPanelVariants>(UIWindowPanelVariants.PLAYER_PROFILE, resourcesStorageProvider).GetComponent<PlayerProfileView>().CapitanPanelView;
            _capitanRetireView = new AssetProvider().GetAssetPrefab<UIPanelVariants>(UIPanelVariants.RETIRE, resourcesStorageProvider).GetComponent<CapitanRetireView>();
            _baseUrl = resourcesStorageProvider.GetResourcesStorage.GameData.GameUrl;
            _captainBirthdayCounter = new CaptainBirthdayCounter(_captainPanelView, coroutineRunner);
            _coroutineRunner = coroutineRunner;
        }

        /// <summary>
        /// Being async void, callers cannot await it, and each response waits for its sprite
        /// download before the next is handled.
        /// </summary>
        public async void SolveResponses(RequestModel requestModel)
        {
            if (requestModel != null)
            {
                for (int i = 0; i < requestModel.responses.Length; i++)
                {
                    if (requestModel.responses[i].captain != null)
                    {
                        CaptainModel captainModel = requestModel.responses[i].captain;
                        SetCapyainStats(captainModel);
                        if (requestModel.responses[i].retire != null)
                        {
                            // The retire panel is shown before the download, so it opens even
                            // while the new portrait is still loading.
                            ShowRetirePanel(requestModel.responses[i]);
                        }
                        // Awaited before the age check, so _currentCaptainModel still holds the
                        // previous captain during the download.
                        await DownloadCaptainSprite(captainModel);

                        // For example, a previous age of 30 and a new age of 31 resets the counter
                        // to the updated time stored by SetCapyainStats.
                        if (_currentCaptainModel.age != requestModel.responses[i].captain.age)
                        {
                            _captainBirthdayCounter.SetUp(_captainBirthdayTime);
                        }

                        // Kept as the baseline for the next response's age comparison.
                        _currentCaptainModel = captainModel;
                    }
                }
            }
        }

        private void ShowRetirePanel(ResponseModel responseModel)
        {
            _capitanRetireView.gameObject.SetActive(true);
            // Names the departed captain from prev_name, and the next line fills in the new
            // trophies multiplier from trophies_earn.
            _capitanRetireView.NameText.text = "Your captain " + responseModel.retire.prev_name + " has retired";
            _capitanRetireView.DescriptionText.text = string.Format("A new captain has boarded your ship. \n\nBefore leaving, the old captain permanently enhanced your ship's characteristics. You can learn more about the enhancements in the Captain’s window. \n\nTrophies gain multiplier has increased to {0}.", responseModel.retire.trophies_earn);
        }
        
        private async Task DownloadCaptainSprite(CaptainModel capitanModel)
        {
            // Same name means the current sprite is kept and no request is made.
            if (_capitanName == capitanModel.name)
            {
                return;
            }

            WebSpritesLoader webSpritesLoader = new WebSpritesLoader(_coroutineRunner);
            Task<Sprite> task = webSpritesLoader.DownloadSprite(_baseUrl + capitanModel.image, capitanModel.name, false);

            // Polls completion, yielding each pass, instead of awaiting the task directly.
            while (!task.IsCompleted)
            {
                await Task.Yield();
            }

            _captainPanelView.CaptainImage.sprite = task.Result;
            // Recorded only after the sprite is assigned, so a download that does not complete
            // leaves the old name in place.
            _capitanName = capitanModel.name;
        }

        private void SetCapyainStats(CaptainModel captainModel)
        {
            _captainPanelView.CaptainNameText.text = captainModel.name;
            _captainPanelView.RetireCountText.text = captainModel.count.ToString();
            // The "0" format prints no decimals, so a value such as 12.6 is shown as 13.
            _captainPanelView.AccuracyStat.text = captainModel.acc.ToString("0");
            _captainPanelView.AttackStat.text = captainModel.atk.ToString("0");
            _captainPanelView.MobilityStat.text = captainModel.man.ToString("0");
            // Shown as current over maximum, for example "30/60".
            _captainPanelView.MaxAgeStat.text = captainModel.age.ToString("0") + "/" + captainModel.max_age.ToString("0");
            // Not applied here; SolveResponses hands it to the birthday counter only when the age
            // changed.
            _captainBirthdayTime = captainModel.updated;
        }
    }
}

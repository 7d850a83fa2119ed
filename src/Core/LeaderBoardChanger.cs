/*
 * Fetches leaderboard statistics for the current player from the game server and passes the parsed
 * LeaderboardModel to LeaderboardStatsChanger for display. SetButtons must be called to wire each
 * tab toggle to one of the stat views. Choosing a tab stores its path in _link and starts a
 * request. RefreshLeaderBoardStats repeats the request for the stored tab. Requests run as
 * coroutines on the injected runner.
 */
using System.Collections;
using Data;
using Models;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

namespace Core
{
    public class LeaderBoardChanger : ILeaderBoardChanger
    {
        /// <summary>
        /// Path of the currently chosen tab. It starts as the deaths view and is read again by
        /// GetRequest when a response arrives.
        /// </summary>
        private string _link = "stat/?view=deaths&id=";

        /// <summary>
        /// Toggle i in ButtonsPageViews uses entry i, so there must be at least as many entries as
        /// toggles.
        /// </summary>
        private string[] _links = new string[]
        {
            "stat/?view=deaths&id=",
            "stat/?view=total_hops&id=",
            "stat/?view=max_hops&id=",
            "stat/?view=pvp_wins&id=",
            "stat/?view=pve_wins&id="
        };

        private IChangeLeaderboard _changeLeaderboard;
        private LeaderboardResources _leaderboardResources;
        private ICoroutineRunner _coroutineRunner;
        
        private readonly IProvideGameData _provideGameData;

        public LeaderBoardChanger(
            LeaderboardResources leaderboardResources, 
            ICoroutineRunner coroutineRunner,
            IProvideGameData provideGameData)
        {
            _leaderboardResources = leaderboardResources;
            _coroutineRunner = coroutineRunner;
            _provideGameData = provideGameData;
        }

        /// <summary>
        /// A failed request, or one for a tab no longer chosen, leaves the rows as they are.
        /// </summary>
        private IEnumerator GetRequest(string url)
        {
            using (UnityWebRequest webRequest = UnityWebRequest.Get(url))
            {
                yield return webRequest.SendWebRequest();
                // The match is made by rebuilding the URL from the current _link and player id and
                // comparing it with the one that was requested.
                if (!string.IsNullOrEmpty(webRequest.error) || url != _provideGameData.GetGameURL + _link + _provideGameData.GetPlayerId)
                {
                    yield break;
                }

                LeaderboardModel leaderboardStats = JsonConvert.DeserializeObject<LeaderboardModel>(webRequest.downloadHandler.text);
                // A new stats changer is built for each response, and it rewrites every row.
                _changeLeaderboard = new LeaderboardStatsChanger(_leaderboardResources, leaderboardStats);
                _changeLeaderboard.SetTextsValues();
            }

            yield return null;
        }

        public void RefreshLeaderBoardStats()
        {
            _coroutineRunner.StartCoroutine(
                GetRequest(_provideGameData.GetGameURL + _link + _provideGameData.GetPlayerId));
        }

        public void SetButtons()
        {
            for (int i = 0; i < _leaderboardResources.ButtonsPageViews.Length; i++)
            {
                // Copied so that each listener keeps its own index instead of sharing the loop
                // variable.
                int linkNumber = i;
                _leaderboardResources.ButtonsPageViews[i].onValueChanged.AddListener((active) =>
                {
                    // Only the toggle being switched on starts a request; the one being switched
                    // off is ignored.
                    if (active) // ищем статы
                    {
                        _link = _links[linkNumber];
                        _coroutineRunner.StartCoroutine(GetRequest(_provideGameData.GetGameURL + _link + _provideGameData.GetPlayerId));
                    }
                });
            }
        }
    }
}
